/*
 * Village-repair win screen that runs a timed sequence on show. It resets the panels and slides
 * the chief in, then plays the village animation, treasure effect, sound and speech for the
 * current level's fixVillageIndex. Once the sound's length has passed, it shows the repaired
 * village. CunZhangOut cuts the sequence short and slides the chief back out.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class UIGameWin_FixVillage : UIBase
{
    private static UIGameWin_FixVillage _Instance;

    public static UIGameWin_FixVillage Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIGameWin_FixVillageOperationManager operationManager;

    [SerializeField]
    private FixVillagesController fixVillagesController;
    [SerializeField]
    private UIGameWin_FixVillageFixTreasuresPan treasuresPan;
    //村长
    [SerializeField]
    private Transform tr_CunZhang;

    /// <summary>
    /// The chief moves along local x between these two positions, -1200 and -580.
    /// </summary>
    private Vector3 v3_CunZhangOutPos = new Vector3(-1200, 0, 0);
    private Vector3 v3_CunZhangInPos = new Vector3(-580, 0, 0);

    private void OnEnable()
    {
        _Instance = this;
    }

    /// <summary>
    /// 显示修复的村庄和宝物，村长进场讲解修复
    /// </summary>
    protected override IEnumerator IShow()
    {
        operationManager.Reset();
        operationManager.SetData();
        fixVillagesController.Reset();
        treasuresPan.Reset();
        treasuresPan.Show();
        tr_CunZhang.localPosition = v3_CunZhangOutPos;
        // The one-second tween and the one-second wait below line up, so the village animation
        // starts as the chief arrives.
        tr_CunZhang.DOLocalMove(v3_CunZhangInPos, 1f).SetEase(Ease.OutBack);
        yield return GlobalVariable.WaitForOneSeconds;
        fixVillagesController.ShowAnim(MD.currentLevelData.fixVillageIndex);
        ShowTreasure(MD.currentLevelData.fixVillageIndex);
        AudioManager.Instance.PlayVillageFixSound(MD.currentLevelData.fixVillageIndex);
        GameController.Instance.CunZhangSpeakingFixVillage();
        // The wait lasts as long as the sound time reported for this index, so the speech is
        // hidden when the sound ends.
        yield return new WaitForSeconds(AudioManager.Instance.GetSoundTime(MD.currentLevelData.fixVillageIndex));
        GameController.Instance.HideSpeakingFixVillage();
        fixVillagesController.Show(MD.currentLevelData.fixVillageIndex);
    }

    /// <summary>
    /// 每座村庄用一种元素宝物修复（雷、冰、火轮流）
    /// </summary>
    private void ShowTreasure(int fixVillageIndex)
    {
        // The treasure cycles with the index: 0, 3 and 6 give thunder; 1 and 4 give ice; 2 and 5
        // give fire. A negative index gives a negative remainder and lands on fire.
        switch (fixVillageIndex % 3)
        {
            case 0:
                treasuresPan.ShowThunderAnim();
                break;
            case 1:
                treasuresPan.ShowIceAnim();
                break;
            default:
                treasuresPan.ShowFireAnim();
                break;
        }
    }

    /// <summary>
    /// 离开界面时村长退场
    /// </summary>
    public void CunZhangOut()
    {
        // Stopping coroutines ends IShow at whatever step it reached. DOTween tweens are not
        // coroutines, so the move out still runs.
        StopAllCoroutines();
        AudioManager.Instance.StopVillageFixSound();
        tr_CunZhang.DOLocalMove(v3_CunZhangOutPos, 1f).SetEase(Ease.InBack);
    }

    public void FocusBtn()
    {
        operationManager.FocusBtn();
    }

    /// <summary>
    /// 离开场景前停止界面上的协程
    /// </summary>
    public void Release()
    {
        StopAllCoroutines();
        operationManager.StopAllCoroutines();
    }
}
