/*
 * Starts or stops looping on all frame animations in frameAnims together, so a page's animations
 * act as one unit.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIWhatIsMagicStonePageFrameAnim : MonoBehaviour
{
    [SerializeField]
    private FrameAnimTextrueResourcesLoad[] frameAnims;

    public void ShowAnim()
    {
        for (int i = 0; i < frameAnims.Length; i++)
        {
            frameAnims[i].ShowLoopAnim();
        }
    }
    public void HideAnim()
    {
        for (int i = 0; i < frameAnims.Length; i++)
        {
            frameAnims[i].HideLoopAnim();
        }
    }
}
