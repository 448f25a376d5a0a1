/*
 * Activates pre-placed dragon instances for a randomly chosen level and sets the scene's dragon
 * count and reward values. The level decides how many dragon types may be drawn and how many draw
 * rounds run. Each round picks a type and activates up to a random number of its inactive prefabs.
 * The count activated is written to the scene controller, and the summed type values become the
 * cash reward and XP.
 */
using UnityEngine;

public class DragonsContractController : MonoBehaviour
{

    public DragonDefination[] dragons;
    public int level;
    public int levelWithHomogeniousProb = 70;
    public int maxTypesAtOnce = 8;
    public void init(DragonsSceneBehaviour controller)
    {
        level = PreferenceManager.getRandomLevelNumber() - 1;

        SpawnDragons(controller);


        Constants.Selected_Level = -1;

    }

    void SpawnDragons(DragonsSceneBehaviour controller)
    {
        // Each two levels allow one more type. The value is clamped to the array length, and the
        // selection below clamps the picked index to the last valid element.
        int types = level / 2;
        types = Mathf.Clamp(types, 0, dragons.Length);
        // With the default values this is level / (70 / 8) = level / 8 in integer division, e.g.
        // level 20 gives 2 and the loop below runs 3 rounds.
        int maxTypesThisLevel = level / (levelWithHomogeniousProb / maxTypesAtOnce);



        int totalValue = 0;
        int initialAmount = 0;
        for (int selectedPrefab = 0; selectedPrefab <= maxTypesThisLevel; selectedPrefab++)
        {
            int selectedType = Mathf.Clamp(Random.Range(0, types + 1), 0, dragons.Length - 1);
            // The integer overload excludes the upper bound, so the amount ranges from minSpawn to
            // prefabs.Length - 1.
            int amountToSpawn = Random.Range(dragons[selectedType].minSpawn, dragons[selectedType].prefabs.Length);
            print("Spawning " + amountToSpawn + " of type " + selectedType);
            for (int i = 0; i < amountToSpawn; i++)
            {
                // Instances already activated by an earlier round for the same type are skipped,
                // so they are neither counted nor paid twice.
                if (dragons[selectedType].prefabs[i].activeSelf)
                    continue;
                dragons[selectedType].prefabs[i].SetActive(true);
                initialAmount++;
                totalValue += (int)dragons[selectedType].value;
            }
        }

        print("Total Spawned " + initialAmount);
        controller.TotalDragonCount = initialAmount;
        Constants.Level_Message = "Kill " + initialAmount + " Dragons.";
        Constants.CashReward = totalValue;
        // XP is half a percent of the total value, truncated; a total of 1000 gives 5 XP.
        Constants.Level_XP = (int)(totalValue * 0.005f);
    }


}
