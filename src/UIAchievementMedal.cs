/*
 * Shows the progress of one medal, chosen by int_MedalIndex, from the medals list in
 * MD.userInfoData. It activates a piece object for each piece the matching entries hold, and
 * switches to the completed view when all three are present. SetData only turns objects on, so
 * Reset must run first to clear a previous display.
 */
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class UIAchievementMedal : MonoBehaviour
{
    [SerializeField]
    private GameObject[] go_MedalPieces;
    [SerializeField]
    private GameObject go_Complete;
    [SerializeField]
    private GameObject go_Count;
    [SerializeField]
    private Text txt_Current;
    [SerializeField]
    private int int_MedalIndex;


    public void SetData()
    {
        txt_Current.text = GetMedalTotalCount().ToString();

        Debug.Log(JsonMapper.ToJson(MD.userInfoData));
        for (int i = 0; i < MD.userInfoData.medals.Count; i++)
        {
            if (MD.userInfoData.medals[i].medalIndex == int_MedalIndex)
            {
                // A piece counts as held at a value of 1 or more, and go_MedalPieces needs at
                // least three entries.
                if (MD.userInfoData.medals[i].piece1 >= 1)
                {
                    go_MedalPieces[0].SetActive(true);
                }
                if (MD.userInfoData.medals[i].piece2 >= 1)
                {
                    go_MedalPieces[1].SetActive(true);
                }
                if (MD.userInfoData.medals[i].piece3 >= 1)
                {
                    go_MedalPieces[2].SetActive(true);
                }
            }
        }

        for (int i = 0; i < MD.userInfoData.medals.Count; i++)
        {
            // Completion needs the three values to add to exactly 3. For example, 1,1,1 shows the
            // completed view, while 1,1,0 keeps the count view.
            if (MD.userInfoData.medals[i].medalIndex == int_MedalIndex && MD.userInfoData.medals[i].piece1 + MD.userInfoData.medals[i].piece2 + MD.userInfoData.medals[i].piece3 == 3)
            {
                go_Count.SetActive(false);
                go_Complete.SetActive(true);
            }
        }
    }

    public int GetMedalTotalCount()
    {
        // Adds one for each held piece across every matching entry. For example, pieces 2,0,1 give
        // 2, not 3.
        int n_MedalTotalCount = 0;
        for (int i = 0; i < MD.userInfoData.medals.Count; i++)
        {
            if (MD.userInfoData.medals[i].medalIndex == int_MedalIndex)
            {
                if (MD.userInfoData.medals[i].piece1 >= 1)
                {
                    n_MedalTotalCount++;
                }
                if (MD.userInfoData.medals[i].piece2 >= 1)
                {
                    n_MedalTotalCount++;
                }
                if (MD.userInfoData.medals[i].piece3 >= 1)
                {
                    n_MedalTotalCount++;
                }
            }
        }

        return n_MedalTotalCount;

    }

    public void Reset()
    {
        for (int i = 0; i < go_MedalPieces.Length; i++)
        {
            go_MedalPieces[i].SetActive(false);
        }
        go_Count.SetActive(true);
        go_Complete.SetActive(false);

        // The text stays empty until SetData writes the count again.
        txt_Current.text = string.Empty;
    }
}
