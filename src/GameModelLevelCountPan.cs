/*
 * Writes the endless-mode level count from MD into a UI text.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameModelLevelCountPan : MonoBehaviour
{
    [SerializeField]
    private Text txt;

    public void SetData()
    {
        txt.text = MD.gameEndlessLevelCount.ToString();
    }
}
