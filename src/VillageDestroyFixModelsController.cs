/*
 * Swaps destroyed village models for fixed ones as levels are passed. Each full group of three
 * leading passed levels fixes one more pair, so 7 passed levels fix models 0 and 1 (7 / 3 = 2).
 */
using UnityEngine;
using UnityEngine.UI;

public class VillageDestroyFixModelsController : MonoBehaviour
{
    [SerializeField]
    private GameObject[] go_VillageDestroyModels;
    [SerializeField]
    private GameObject[] go_VillageFixModels;

    private int int_PassLevels = 0;

    private void SetPassLevels()
    {
        // Counting stops at the first unpassed level, so passes after a gap don't count. A fully
        // passed list gives Count.
        for (int i = 0; i < MD.levelConfigData.LevelConfig.Count; i++)
        {
            if (!MD.levelConfigData.LevelConfig[i].isPass)
            {
                int_PassLevels = i;
                return;
            }
            int_PassLevels = MD.levelConfigData.LevelConfig.Count;
        }

    }
    public void ShowModels()
    {
        SetPassLevels();

        if (int_PassLevels >= 3)
        {
            for (int i = 0; i < int_PassLevels / 3; i++)
            {
                go_VillageDestroyModels[i].SetActive(false);
                go_VillageFixModels[i].SetActive(true);
            }
        }
    }
}
