/*
 * One second after Start, shows one of two tutorial objects based on the selected level constant.
 * Any other level leaves both objects as they are.
 */
using UnityEngine;
using System.Collections;

public class SuperMoveEnemiesManager : MonoBehaviour {

    public GameObject GunFiringTutorial;
	public GameObject SuperMoveTutorial;
	// Use this for initialization
	IEnumerator Start () 
    {
        yield return new WaitForSeconds(1);
        
		// The MagicMoveTutoral level shows SuperMoveTutorial, and the superMoveTutorial level
		// shows GunFiringTutorial.
		if (Constants.Selected_Level == Constants.MagicMoveTutoral)
		{
		SuperMoveTutorial.SetActive(true);
		GunFiringTutorial.SetActive(false);

		}
		
		else if(Constants.Selected_Level == Constants.superMoveTutorial)
		{
		SuperMoveTutorial.SetActive(false);
		GunFiringTutorial.SetActive(true);
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
