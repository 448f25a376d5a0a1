using UnityEngine;

// Changes idle animation 
public class DifferentIdleAnim : MonoBehaviour
{
    public Animator anim;	// animator component reference

    void Start()
    {
        Invoke("SetIdleAnim",2);
    }
    void Update()
    {
    }
    void SetIdleAnim()
    {
        anim.SetFloat("Translate", Random.Range(0, 3)); // changes idle animation
    }
}
