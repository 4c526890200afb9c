/*
 * Plays a timed splash animation. After 0.8 s, the background and logo scale up to 1.3 over 3 s
 * while the logo fades in over 1 s. Once the fade-in ends, both fade out, and the logo's shorter
 * fade-out finishes by calling SplashComplete, which hands control to InitGameController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;
using static AllEnum;

public class SplashManager : MonoBehaviour
{
    [SerializeField]
    private RawImage rawImg_Bg;
    [SerializeField]
    private Image img_Logo;

    private Vector3 v3_EndScale = new Vector3(1.3f, 1.3f, 1.3f);

    private float float_WaitTime1 = 0.8f;
    private float float_WaitTime2 = 1;
    private float float_Duration = 3f;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(float_WaitTime1);
        rawImg_Bg.transform.DOScale(v3_EndScale, float_Duration).SetEase(Ease.Linear);

        img_Logo.DOFade(1, float_WaitTime2).SetEase(Ease.Linear);
        img_Logo.transform.DOScale(v3_EndScale, float_Duration).SetEase(Ease.Linear);


        yield return new WaitForSeconds(float_WaitTime2);
        rawImg_Bg.DOFade(0, float_Duration).SetEase(Ease.Linear);
        // The logo's fade-out lasts 3 − 1 = 2 s, starting at 1.8 s, so it ends at 3.8 s, the
        // moment the scale tweens begun at 0.8 s finish.
        img_Logo.DOFade(0, float_Duration - float_WaitTime2).SetEase(Ease.Linear).OnComplete(SplashComplete);        
    }    

    private void Reset()
    {
        // Unity calls Reset in the editor when the component is added or reset, which sets the
        // logo's alpha to 0 so the fade-in starts from invisible.
        img_Logo.color = new Color(255,255,255,00);
    }
    private void SplashComplete()
    {
        // Stops the background from catching raycasts so it no longer blocks input to the UI
        // beneath it.
        rawImg_Bg.raycastTarget = false;
        InitGameController.Instance.InitScene();
    }
}
