/*
 * At Start, if the selected level matches any entry in level, turns on every onSteps object and
 * turns off every offSteps object; with no match nothing changes.
 */
using UnityEngine;

public class enableStepSoundSys : MonoBehaviour
{
    public int[] level;
    public GameObject[] onSteps;
    public GameObject[] offSteps;

    // Use this for initialization
    void Start()
    {
        // Duplicate level entries just repeat the same toggles with the same result.
        for(int i=0;i< level.Length; i++)
        {
            if(Constants.Selected_Level == level[i])
            {
                for(int j= 0; j < onSteps.Length; j++)
                {
                    onSteps[j].SetActive(true);
                }
                for (int k = 0; k < offSteps.Length; k++)
                {
                    offSteps[k].SetActive(false);
                }

            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
