/// <summary>
/// This script is intended to be attached to a game object that receives a FadeCompleted message.
/// Upon fade completion, it will destroy the gameobject this is attached to.   
/// </summary>
using UnityEngine;

public class DestroyOnFadeCompletion : MonoBehaviour {

    void FadeCompleted()
    {
        // Destroy is deferred to the end of the frame, so other FadeCompleted receivers on this
        // object still run.
        Destroy(this.gameObject);
    }
}
