/*
 * Places and animates the top bar through an AnimatedMoveToPosition component. SetRestScreenBar
 * drops the bar in from above, and OffBar sends a bar upward and then hides it. Both record the
 * Energy element's local position in RealEnergyPos.
 */
using UnityEngine;
using System.Collections;

public class TopBarManipulator : MonoBehaviour {

	
	
	public GameObject Coin;
	public GameObject Cash;
	public GameObject Energy;
	
	public GameObject EnergyIcon;
	public GameObject EnergyBar;
	
	public GameObject EnergyButton;
	
	public Vector2 CoinPos;
    public Vector2 CashPos;
	public Vector2 EnergyPos;
	
	Vector3 RealCoinPos;
    Vector3 RealCashPos;
	Vector3 RealEnergyPos;
	
	
	
	public MainMenu menu;
	
	bool once = true;

	Vector3 RealTopBarPos = Vector3.zero;

	// Use this for initialization
	void Start (){

        SetMenuScreenBar(false);
    }
	
	// Update is called once per frame
	void Update () {
    }
	
	IEnumerator OffBar (GameObject TopBar){

		RealTopBarPos = transform.localPosition;
		// The target is 2060 units above this object's current local position. After only half of
		// the one-second time, the bar is hidden, snapped back to the saved position and its mover
		// is switched off.
		TopBar.GetComponent<AnimatedMoveToPosition> ().positionTarget = new Vector3(transform.localPosition.x,transform.localPosition.y + 2060,transform.localPosition.z);

		TopBar.GetComponent<AnimatedMoveToPosition> ().time=1.0f;
		yield return new WaitForSeconds (0.5f);
		
		TopBar.GetComponent<MeshRenderer>().enabled = false;
		TopBar.transform.localPosition = RealTopBarPos;
		TopBar.GetComponent<AnimatedMoveToPosition> ().enabled = false;
		SetScreen ();
	}
	
	void SetScreen (){
        RealEnergyPos = Energy.transform.localPosition;
	}
	
	public void SetMenuScreenBar(bool FromBack){

		if (FromBack) {
		}
		else{
            SetScreen ();
		}


	}
	
	public void SetRestScreenBar (){
		RealTopBarPos = transform.localPosition;
		GetComponent<AnimatedMoveToPosition> ().enabled = false;
		// Jumps 1030 units above the saved position. The mover stays off while the bar jumps and
		// while its time and target are changed. It is switched back on last, once positionTarget
		// holds the saved position and time is 1.0.
		gameObject.transform.localPosition = new Vector3 (gameObject.transform.localPosition.x, gameObject.transform.localPosition.y + 1030, gameObject.transform.localPosition.z);

		GetComponent<MeshRenderer> ().enabled = true;
        RealEnergyPos = Energy.transform.localPosition;
		
		GetComponent<AnimatedMoveToPosition> ().time=1.0f;
		GetComponent<AnimatedMoveToPosition> ().positionTarget = RealTopBarPos;
		GetComponent<AnimatedMoveToPosition> ().enabled = true;

	}
}
