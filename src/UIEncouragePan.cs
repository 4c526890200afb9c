/*
 * Plays a three-stage encouragement sequence on three canvas groups, each paired with a frame
 * animation, alongside a teaching voice clip. When the sequence ends, the panel deactivates
 * itself. HideEncourange cuts it short and resets the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class UIEncouragePan : MonoBehaviour {

    [SerializeField]
    private FrameAnim[] encourageAnims;
    [SerializeField]
    private CanvasGroup[] encourageCanvas;
    /// <summary>
    /// Teaching sound index, cycling 13, 14, 15 across calls so successive shows play different
    /// clips.
    /// </summary>
    private int index = 13;

    public void Reset()
    {
        encourageCanvas[0].alpha = 0;
        encourageCanvas[1].alpha = 0;
        encourageCanvas[2].alpha = 0;

        gameObject.SetActive(false);
    }

    public void Show()
    {
        // Started by name so HideEncourange can stop it with the same string.
        StartCoroutine("IShow");
    }

    IEnumerator IShow()
    {
        encourageCanvas[0].alpha = 1;
        encourageAnims[0].ShowAnim(null);
        yield return new WaitForSeconds(1.5f);
        AudioManager.Instance.PlayTeachingSound(index);
        int int_PlayingIndex = index;
        index++;
        if (index == 16)
        {
            index = 13;
        }
        yield return GlobalVariable.WaitForOneSeconds;
        encourageCanvas[0].alpha = 0;
        encourageCanvas[1].alpha = 1;
        encourageAnims[1].ShowLoopAnim();
        // Stage two lasts the clip length minus 1, matching the WaitForOneSeconds pause already
        // spent after the clip began.
        yield return new WaitForSeconds(AudioManager.Instance.GetVoiceSoundTime(int_PlayingIndex) - 1);
        encourageCanvas[2].alpha = 1;
        encourageCanvas[1].alpha = 0;
        encourageAnims[1].HideLoopAnim();
        encourageAnims[2].ShowAnim(null);
        yield return new WaitForSeconds(encourageAnims[2].time * 4);
        encourageCanvas[2].alpha = 0;

        gameObject.SetActive(false);
    }

    public void HideEncourange()
    {
        if (gameObject.activeInHierarchy)
        {
            AudioManager.Instance.StopTeachingSound();
        }

        StopCoroutine("IShow");

        Reset();
    }

}
