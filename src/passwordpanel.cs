/*
 * Handles a password entry panel: characters build up in the Password text mesh, OnBackPressed
 * removes the last one, and CheckPassword compares the text to Constants.Password, ignoring case.
 * A match shows Correct, plays the correct sound, disables the ComputerRoom box collider and every
 * active LaserFence-tagged object, then calls DisablePanel after 1 second and LevelComplete after
 * 2. A miss shows Wrong, and after 0.5 seconds DisableTexts hides it and pauses the game again.
 * Start finds both audio sources by tag, so both tagged objects must exist before any check runs.
 */
using UnityEngine;

public class passwordpanel : MonoBehaviour
{

    public TextMesh Password, Correct, Wrong;
    public HintsSerialActivation currentHint;
    AudioSource WrongPassword;
    AudioSource CorrectPassword;

    public HudScript_old hud;

    // Use this for initialization
    void Start()
    {
        WrongPassword = GameObject.FindGameObjectWithTag("WrongPassword").GetComponent<AudioSource>();
        CorrectPassword = GameObject.FindGameObjectWithTag("CorrectPassword").GetComponent<AudioSource>();

    }

    // Update is called once per frame
    void Update()
    {

    }

    void PauseGame()
    {
        Methods.pauseGame();
    }

    void ResumeGame()
    {
        Methods.resumeGame();
    }

    void OnBackPressed()
    {

        // The guard keeps Substring from getting a length of -1 on an empty entry; for example,
        // "abc" becomes "ab".
        if (Password.text.Length > 0)
        {
            Password.text = Password.text.Substring(0, Password.text.Length - 1);
        }

    }

    void CheckPassword()
    {
        if (string.Compare(Password.text.ToString(), Constants.Password, true) == 0)
        {

            Correct.gameObject.SetActive(true);
            CorrectPassword.Play();
            Invoke("DisablePanel", 1f);
            GameObject.FindGameObjectWithTag("ComputerRoom").GetComponent<BoxCollider>().enabled = false;
            GameObject[] objs = GameObject.FindGameObjectsWithTag("LaserFence");
            foreach (GameObject obj in objs) {
                obj.SetActive(false);
            }
            ResumeGame();
            Invoke("LevelComplete", 2f);
        }
        else
        {
            Wrong.gameObject.SetActive(true);
            WrongPassword.Play();
           
            ResumeGame();
            // The entered text is kept on a miss, so the player can edit it rather than retype it.
            Invoke("DisableTexts", 0.5f);
            
        }
    }
    
    void LevelComplete()
    {
        hud.lvlComplete(true);
    }
    
    void DisableTexts()
    {
        Wrong.gameObject.SetActive(false);
        PauseGame();
    }

    void DisablePanel()
    {
        gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1, false, 0f);
        Correct.gameObject.SetActive(false);
        ResumeGame();
        // The hint counter moves on only when the panel closes after a correct password, not on a
        // wrong guess or on BackFromPanel.
        currentHint.currentHintnumber++;
        
    }

    void BackFromPanel()
    {
        ResumeGame();
        gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1, false, 0f);
        Password.text = string.Empty;
    }
}
