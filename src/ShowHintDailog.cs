/*
 * Pulses its own object's local scale to 1.1 and back forever. ShowDialog moves the equip panel to
 * position 0, then pauses the game one second later.
 */
using UnityEngine;

public class ShowHintDailog : MonoBehaviour {
    public AnimateTweenUsingPositionArray EquipPanel;

	// Use this for initialization
	void Start () {
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1.1f, 1.1f, 1.1f), "time", 0.5f, "islocal", true, "isloop", true, "looptype", iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void ShowDialog()
    {
        EquipPanel.MoveToPostion(0,false,0F);
        this.Invoke("PauseGame", 1f);
    }
    void PauseGame()
    {
        Methods.pauseGame();
    }
}
