/*
 * Shows a tip above the character on a loss with a scale shake, and lets callers hide it or
 * restore its serialized position and unit scale separately.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 小人头上的提示（走错时出现）
/// </summary>
public class GameCharacterTip : MonoBehaviour
{
    [SerializeField]
    private GameObject go_Tip;
    [SerializeField]
    private Vector3 v3_StartPos;

    public void Reset()
    {
        go_Tip.transform.DOKill();
        go_Tip.SetActive(false);
    }

    public void ResetVecter3()
    {
        go_Tip.transform.localPosition = v3_StartPos;
        go_Tip.transform.localScale = Vector3.one;
    }

    public void GameLose()
    {
        go_Tip.SetActive(true);
        go_Tip.transform.DOShakeScale(0.5f, 0.5f, 8, 45);
    }
}
