/*
 * Forwards a fire on/off request to the assigned flame emitter.
 */
using UnityEngine;

public class FlameThrow : MonoBehaviour {
    public FlameThrower _FlameThrower;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void TriggerFlame(bool trigger) {
        _FlameThrower.Fire(trigger);
    }
}
