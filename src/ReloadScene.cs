/*
 * Reloads the currently loaded level from an on-screen Reload button or the R key.
 */
using UnityEngine;

public class ReloadScene : MonoBehaviour {
    void OnGUI() {
        if (GUILayout.Button("Reload")){
            Reload();
        }
    }
   
    void Update () {
        if (Input.GetKeyDown(KeyCode.R)) {
            Reload ();
        }
    }
    
    void Reload() {
        Application.LoadLevel (Application.loadedLevel);
    }
}
