/*
 * Switches a village between its damaged and repaired looks: Reset shows the damaged object and
 * hides the repaired one, ShowAnim swaps them and plays the "Fix" clip, and Show and Hide toggle
 * the whole model.
 */
using UnityEngine;

/// <summary>
/// 村庄模型：损坏与修复后的两种状态
/// </summary>
public class VillageModel : MonoBehaviour
{
    [SerializeField]
    private GameObject go_Destroy;
    [SerializeField]
    private GameObject go_Fix;
    [SerializeField]
    private Animation anim_Fix;

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Reset()
    {
        go_Destroy.SetActive(true);
        go_Fix.SetActive(false);
    }

    public void ShowAnim()
    {
        go_Destroy.SetActive(false);
        go_Fix.SetActive(true);
        anim_Fix.Play("Fix");
    }
}
