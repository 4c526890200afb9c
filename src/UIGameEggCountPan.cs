/*
 * Shows an egg count by setting one Image to the sprite at that count's index in sp_Counts. Reset
 * shows index 0, and a count outside the array's range throws.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGameEggCountPan : MonoBehaviour
{
    [SerializeField]
    Image img_EggCount;
    [SerializeField]
    Sprite[] sp_Counts;


    public void Reset()
    {
        img_EggCount.sprite = sp_Counts[0];
    }
    public void SetData(int count)
    {
        img_EggCount.sprite = sp_Counts[count];
    }
}
