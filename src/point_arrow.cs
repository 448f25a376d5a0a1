using UnityEngine;

public class point_arrow : MonoBehaviour
{
    public bool isforall = false;

    // Use this for initialization
    void Start()
    {
        if (Constants.Selected_Level == 2||isforall)
        {
            LeanTween.moveLocalY(gameObject, 1, 0.75f).setLoopPingPong();
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
