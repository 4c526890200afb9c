/*
 * Shows a sprite for the current difficulty held in MD.gameLevel, picking it from a serialized
 * sprite array.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameModelLevelPan : MonoBehaviour 
{
    [SerializeField]
    private Image img_GameLevel;

    [SerializeField]
    private Sprite[] sps;

    /// <summary>
    /// Easy, Medium and Hard use sps 0, 1 and 2; other values leave the sprite unchanged.
    /// </summary>
    public void SetData()
    {
        switch (MD.gameLevel)
        {
            case AllEnum.GameLevel.Easy:
                img_GameLevel.sprite = sps[0];
                break;
            case AllEnum.GameLevel.Medium:
               img_GameLevel.sprite = sps[1];
               break;
            case AllEnum.GameLevel.Hard:
                img_GameLevel.sprite = sps[2];
                break;
        }
    }
}
