/*
 * Switches which of four control schemes drives the tank: keyboard, two joysticks, touch or one
 * joystick. Each change first runs disableAll, which turns off all four controller components and
 * hides both joystick UI objects. It then enables only the chosen controller and, for two
 * joysticks (or one, on a click), shows that UI. OnClick advances a static index shared by all instances, and
 * setControl(int) lets other code pick a scheme directly.
 */
using UnityEngine;

public class TmpJoyControl : MonoBehaviour
{
    public GameObject tank;
    public GameObject SingleJoystick;
    public GameObject DoubleJoystick;
    public UILabel controlName;
    /// <summary>
    /// Static, so the choice persists across instances and scene loads; it defaults to 0, and Start
    /// changes nothing, so the components keep their scene state until a click or setControl(int)
    /// runs.
    /// </summary>
    private static int selectionIndex;
	
	// Use this for initialization
	void Start ()
    {
	}
    void OnClick()
    {
        // Cycles 0→1→2→3→0, so the first click from the default 0 selects two joysticks.
        selectionIndex = (selectionIndex + 1) % 4;
        setControl();
    }
    void setControl()
    {
        disableAll();
        switch (selectionIndex)
        {
            case 0:
                controlName.text = "Control: Keyboard";
                tank.GetComponent<KeyBoardController>().enabled = true;
                break;
            case 1:
                controlName.text = "Control: 2 Joysticks";
                tank.GetComponent<DoubleJoyStickController>().enabled = true;
                NGUITools.SetActive(DoubleJoystick, true);
                break;
            case 2:
                controlName.text = "Control: Touch";
                tank.GetComponent<touchController>().enabled = true;
                break;
            case 3:
                controlName.text = "Control: 1 Joysticks";
                tank.GetComponent<SingleJoyStickController>().enabled = true;
                NGUITools.SetActive(SingleJoystick, true);
                break;
            default:
                tank.GetComponent<KeyBoardController>().enabled = true;
                break;

        }
    }
    /// <summary>
    /// Stores sIndex as the shared index, so the next click continues from it; values outside 0..3
    /// only enable the keyboard controller and leave the label text unchanged.
    /// </summary>
    public void setControl(int sIndex)
    {
        disableAll();
        selectionIndex = sIndex;
        switch (selectionIndex)
        {
            case 0:
                controlName.text = "Control: Keyboard";
                tank.GetComponent<KeyBoardController>().enabled = true;
                break;
            case 1:
                controlName.text = "Control: 2 Joysticks";
                tank.GetComponent<DoubleJoyStickController>().enabled = true;
                NGUITools.SetActive(DoubleJoystick, true);
                break;
            case 2:
                controlName.text = "Control: Touch";
                tank.GetComponent<touchController>().enabled = true;
                break;
            case 3:
                controlName.text = "Control: 1 Joysticks";
                tank.GetComponent<SingleJoyStickController>().enabled = true;
                break;
            default:
                tank.GetComponent<KeyBoardController>().enabled = true;
                break;

        }
    }
    /// <summary>
    /// The tank must carry all four controller components, because GetComponent returns null for a
    /// missing one and setting enabled on it then throws.
    /// </summary>
    void disableAll()
    {
        tank.GetComponent<SingleJoyStickController>().enabled = false;
        NGUITools.SetActive(SingleJoystick, false);
        tank.GetComponent<DoubleJoyStickController>().enabled = false;
        NGUITools.SetActive(DoubleJoystick, false);
        tank.GetComponent<touchController>().enabled = false;
        tank.GetComponent<KeyBoardController>().enabled = false;
    }
}
