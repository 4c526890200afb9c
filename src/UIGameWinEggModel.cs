/*
 * Runs the egg-breaking reward sequence on the win screen. Reset hides every egg, clears the medal
 * tally and panels, and then shows the requested number of eggs. For each egg, ShowEggBreak hits
 * it, breaks it, rolls for a medal and turns the carousel. EggEnd then passes the shared
 * int_MedalCount to the end panel.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIGameWinEggModel : MonoBehaviour
{
    [SerializeField]
    private Transform tr_EggModels;
    [SerializeField]
    private Transform[] tr_Eggs;

    [SerializeField]
    private GameEggModel[] gameEggModels;

    [SerializeField]
    private CanvasGroup canvansGroup_Empty;

    [SerializeField]
    private UIGameWinMedal uiGameWinMedal;

    [SerializeField]
    private UIGameWinEggEnd uiGameWinEggEnd;

    [SerializeField]
    private AnimationCurve animCurve_Empty;

    [SerializeField]
    private GameObject[] go_Medals;

    [SerializeField]
    private GameMagicBangModel magicBangModel;
        
    private int int_MedalCount;

    /// <summary>
    /// float_RotateDuration is both the tween length and the wait, so the next hit starts only
    /// after the turn ends.
    /// </summary>
    private float float_BreakAnimDuration = 1.0f;
    private float float_UIAnimDuration = 1.8f;
    private float float_RotateDuration = 1.0f;
    private float float_HitAnimationDuration = 2.0f;

    public void Reset(int count)
    {
        ResetEggModels();

        tr_EggModels.rotation = Quaternion.identity;

        int_MedalCount = 0;

        uiGameWinEggEnd.Hide();

        ResetShowMedal();

        ResetMedalPan();

        ShowEggCount(count);
    }

    private void ResetMedalPan()
    {
        for (int i = 0; i < go_Medals.Length; i++)
        {
            go_Medals[i].SetActive(false);
        }
    }

    public void ShowEggCount(int count)
    {        
        // count must not exceed gameEggModels.Length; eggs are shown from index 0 upward.
        for (int i = 0; i < count; i++)
        {

            gameEggModels[i].Show();
        }
    }
   
    public void ShowEggBreak(int count)
    {        
        StartCoroutine(IShowEggBreak(count));
    }

    IEnumerator IShowEggBreak(int count) 
    {   
        for (int i = 0; i < count; i++)
        {    
            magicBangModel.Hit(); 

            yield return new WaitForSeconds(float_HitAnimationDuration);

            gameEggModels[i].EggBreak();

            yield return new WaitForSeconds(float_BreakAnimDuration);

            CaculateMedalIn();

            yield return new WaitForSeconds(float_UIAnimDuration);

            ResetShowMedal();

            // The last egg skips the turn and goes straight to EggEnd.
            if (i < count - 1)
            {
                // The carousel turns 120 degrees per egg while each egg turns back, keeping their
                // yaws summed at 135: 120 and 15 after egg 0, 240 and -105 after egg 1.
                tr_EggModels.DOLocalRotate(new Vector3(0, 120 * (i + 1)), float_RotateDuration);

                for (int j = 0; j < tr_Eggs.Length; j++)
                {
                    tr_Eggs[j].DOLocalRotate(new Vector3(0, 135 - 120 * (i + 1), 0), float_RotateDuration);
                }

                yield return new WaitForSeconds(float_RotateDuration);
            }
            
        }

        EggEnd();
    }

    private void EggEnd()
    {
        ResetEggModels();

        uiGameWinEggEnd.Show(int_MedalCount);
    }

    private void ResetEggModels()
    {
        for (int i = 0; i < gameEggModels.Length; i++)
        {
            gameEggModels[i].Hide();
        }
    }

    private void ResetShowMedal()
    {
        HideEmpty();
        HideMedal();
    }

    private void CaculateMedalIn()
    {
        // Only 0 of the values 0 to 2 gives a medal, a one-in-three chance; otherwise the empty
        // panel shows and the tally is unchanged.
        int int_GiveMedal = Random.Range(0, 3);

        if (int_GiveMedal != 0)
        {
            ShowEmpty();

            return;
        }

        int_MedalCount++;

        // Medal 3 needs a draw of 50 from 0 to 79, and medal 8 needs a second draw of 51, each a 1
        // in 80 chance.
        int int_RandomCompareIndex = Random.Range(0, 80);

        if (int_RandomCompareIndex == 50)
        {
            ShowMedal(3, int_MedalCount);

            return;
        }

        int_RandomCompareIndex = Random.Range(0, 80);

        if (int_RandomCompareIndex == 51)
        {
            ShowMedal(8, int_MedalCount);

            return;
        }

        int int_RandomGiveMedalIndex = 0;

        // Otherwise one of medals 0, 1, 2, 4, 5, 6 or 7 is drawn, rerolling whenever 3 or 8 comes
        // up.
        do
        {
          int_RandomGiveMedalIndex = Random.Range(0, 9);
        }
        while (int_RandomGiveMedalIndex == 3 || int_RandomGiveMedalIndex == 8);

        ShowMedal(int_RandomGiveMedalIndex, int_MedalCount);
    }

    private void ShowEmpty()
    {
        // Alpha and scale are reset before each show, so the fade from 0 and the curve-driven
        // growth from 0.3 always start from the same state.
        ResetEmpty();
        canvansGroup_Empty.gameObject.SetActive(true);

        canvansGroup_Empty.DOFade(1, 0.3f).SetEase(Ease.Linear);
        canvansGroup_Empty.transform.DOScale(Vector3.one, 0.4f).SetEase(animCurve_Empty);
    }

    private void HideEmpty()
    {
        canvansGroup_Empty.gameObject.SetActive(false);
    }

    private void ResetEmpty()
    {
        canvansGroup_Empty.alpha = 0;

        canvansGroup_Empty.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
    }

    private void ShowMedal(int index, int medalCount)
    {
        uiGameWinMedal.Show(index, medalCount);        
    }

    private void HideMedal()
    {
        uiGameWinMedal.Hide();
    }
}
