/*
 * Thirty seconds after Start, turns on the NavMeshAgent and AIController of every object in
 * PoliceMen, so they stay idle until then.
 */
using UnityEngine;

public class PoliceManRun : MonoBehaviour {

	public GameObject[] PoliceMen;

	void Start()
	{
		Invoke ("EnablePoliceMen", 30.0f);
	}
	// Update is called once per frame
	void Update () {
	
	}

	void EnablePoliceMen()
	{
	for(int i=0;i<PoliceMen.Length;i++)	
		{
			PoliceMen[i].GetComponent<NavMeshAgent> ().enabled = true;
			PoliceMen [i].GetComponent<AIController> ().enabled = true;
		}
	}
}
