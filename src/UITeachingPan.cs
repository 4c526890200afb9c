/*
 * Runs a scripted teaching sequence. Reset hides the panel above the screen, and Show starts
 * IShow, which fades in pages, icons and the grid on fixed waits and finally enables the start
 * button. EndTeaching stops the script early and clears what it showed, and Cancel hands focus and
 * status back to the game screen. Tweens use SetUpdate(true), so they run on unscaled time
 * regardless of Time.timeScale.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using static AllEnum;
using static ALNOZOMsgEnum;
using DG.Tweening;

public class UITeachingPan : MonoBehaviour
{
	[SerializeField]
	private CanvasGroup teaching;
	[SerializeField]
	private Transform tr_ChunZhang;
	[SerializeField]
	private CanvasGroup[] Pages;
	[SerializeField]
	private Transform tr_Big;
	[SerializeField]
	private CanvasGroup[] smalls;
	[SerializeField]
	private CanvasGroup Grids;
	[SerializeField]
	private CanvasGroup Text_page3;
	[SerializeField]
	private CanvasGroup Text_page4;
	[SerializeField]
	private Transform smallHand;
	[SerializeField]
	private Transform tr_Hand;
	[SerializeField]
	private Button Btn_StartGame, Btn_Skip;
    private Tweener tweener;

    public void Reset()
	{
		teaching.gameObject.SetActive (true);
		// Starts 1000 units above y 288, where IShow later moves the panel, so it drops into view.
		teaching.transform.localPosition = new Vector3 (0f, 1288f);
		Pages [3].alpha = 0;
		teaching.alpha = 0;
		if (smallHand != null) 
		{
			// Kills the hand's looping tween before placing the hand, or the tween would overwrite
			// the new position.
			smallHand.DOKill ();
			smallHand.localPosition = new Vector3 (-434f, -30f, 0);
		}
	}

	public void Show(){
		// Started by name so that StopCoroutine("IShow") in EndTeaching can stop it, since the
		// string form only stops coroutines started with the same string.
		StartCoroutine ("IShow");
	}

	void SmallHandUP()
	{
		smallHand.DOLocalMoveY (-30f, 1.5f).SetUpdate(true);
	}

	IEnumerator IShow(){
		StoneNetMessageController.Instance.DisableStoneInput ();
		// The start button stays locked until the last page has shown.
		Btn_StartGame.interactable = false;
		tr_ChunZhang.DOLocalMoveX (-580, 2f).SetEase(Ease.InOutBack).SetUpdate(true);
		yield return GlobalVariable.WaitForOneSeconds;
		AudioManager.Instance.PlayTeachingSound (0);
		GameController.Instance.CunZhangSpeakingTeaching ();
		// In Test mode the hand hint loop starts, the skip button gets focus, and the
		// end-of-script status is set right away instead of at the end.
		if (MD.gameModel == GameModel.Test) 
		{
			smallHand.DOLocalMoveY (-80f, 0.8f).SetLoops (-1).OnComplete (SmallHandUP).SetUpdate(true);
			Btn_Skip.Select ();
			MD.gameStatus = GameStatus.GameEnd;
			UIBase.curretnUI.uiType = UIType.UITeaching;
		}
		yield return new WaitForSeconds (4f);
		teaching.DOFade (1f, 2f).SetUpdate(true);
		teaching.transform.DOLocalMoveY (288, 1f).SetUpdate(true).SetEase (Ease.OutBack);
		yield return new WaitForSeconds (4f);
		Pages [0].DOFade (1f, 0.5f).SetUpdate(true);
		Pages [0].transform.DOShakeScale (0.5f, 0.5f, 8,45,true).SetUpdate(true);
		yield return new WaitForSeconds (3f);
		Pages [0].DOFade (0f, 0.1f).SetUpdate(true);
		Pages [1].DOFade (1f, 0.3f).SetUpdate(true);
		yield return new WaitForSeconds (1.5f);
		// The icons appear in a fixed order: smalls[7] first, then smalls[0], then smalls[1] to
		// smalls[6] together.
		smalls [7].DOFade (1f, 1f).SetUpdate(true);
		smalls [7].transform.DOShakeScale (0.5f, 0.5f, 8, 45f, true);
		yield return new WaitForSeconds (3.5f);
		smalls [0].DOFade (1f, 1f).SetUpdate(true);
		smalls [0].transform.DOShakeScale (0.5f, 0.5f, 8,45,true);
		yield return GlobalVariable.WaitForOneSeconds;
		smalls [1].DOFade (1f, 1f).SetUpdate(true);
		smalls [1].transform.DOShakeScale (0.5f, 0.5f, 8,45,true);
		smalls [2].DOFade (1f, 1f).SetUpdate(true);
		smalls [2].transform.DOShakeScale (0.5f, 0.5f, 8,45,true);
		smalls [3].DOFade (1f, 1f).SetUpdate(true);
		smalls [3].transform.DOShakeScale (0.5f, 0.5f, 8,45,true);
		smalls [4].DOFade (1f, 1f).SetUpdate(true);
		smalls [4].transform.DOShakeScale (0.5f, 0.5f, 8,45,true);
		smalls [5].DOFade (1f, 1f).SetUpdate(true);
		smalls [5].transform.DOShakeScale (0.5f, 0.5f, 8,45,true);
		smalls [6].DOFade (1f, 1f).SetUpdate(true);
		smalls [6].transform.DOShakeScale (0.5f, 0.5f, 8,45,true);
		yield return new WaitForSeconds (3f);
		// Each blink runs as its own coroutine so IShow keeps its timing; smalls 1 to 3 blink
		// together, then smalls 4, 5 and 6 follow three seconds apart.
		StartCoroutine (smallblink (1));
		StartCoroutine (smallblink (2));
		StartCoroutine (smallblink (3));
		yield return new WaitForSeconds (4f);
		StartCoroutine (smallblink (4));
		yield return new WaitForSeconds (3f);
		StartCoroutine (smallblink (5));
		yield return new WaitForSeconds (3f);
		StartCoroutine (smallblink (6));
		yield return new WaitForSeconds (3f);
		Pages [1].DOFade (0f, 0.1f).SetUpdate(true);
		Pages [2].DOFade (1f, 0.3f).SetUpdate(true);
		Grids.DOFade (1f, 1f).SetUpdate(true);
		Grids.transform.DOShakeScale (0.5f, 0.5f, 8,45,true);
		yield return new WaitForSeconds (2);
		Text_page3.DOFade (1f, 1f).SetUpdate(true);
		Text_page3.transform.DOShakeScale (0.5f, 0.5f, 8, 45f, true);
		// The longest pause in the script, which leaves page 3 on screen for 16 seconds.
		yield return new WaitForSeconds (16f);
		Pages [2].DOFade (0f, 0.1f).SetUpdate(true);
		Pages [3].DOFade (1f, 0.3f).SetUpdate(true);
		Pages [3].transform.DOShakeScale (0.5f, 0.5f, 8,45,true);
		yield return new WaitForSeconds (2);
        tr_Hand.DOLocalMoveY(130f, 0.8f).SetLoops(-1).OnComplete(HandUP).SetUpdate(true);
        // Waits one frame before the last text fades in.
        yield return null;
		Text_page4.DOFade (1f, 1f).SetUpdate(true);
		Text_page4.transform.DOShakeScale (0.5f, 0.5f, 8, 45f, true);
		Btn_StartGame.interactable = true;
		Btn_StartGame.Select ();

		// Sets the same state the Test branch sets earlier, and then clears isTaped and hides the
		// narration, matching EndTeaching.
		MD.gameStatus = GameStatus.GameEnd;
		UIBase.curretnUI.uiType = UIType.UITeaching;
		MD.isTaped = false;
		GameController.Instance.HideSpeakingTeaching ();
	}

	void HandUP()
	{
        tr_Hand.DOLocalMoveY(180f, 1.5f).SetUpdate(true);
    }

	/// <summary>
	/// Blinks smalls[i] twice over about two seconds, using four half-second waits, and leaves it
	/// fully visible.
	/// </summary>
	IEnumerator smallblink(int i)
	{
		smalls [i].DOFade (1f, 0.3f).SetUpdate(true);
		yield return GlobalVariable.WaitForPointFiveSeconds;
		smalls [i].DOFade (0f, 0.3f).SetUpdate(true);
		yield return GlobalVariable.WaitForPointFiveSeconds;
		smalls [i].DOFade (1f, 0.3f).SetUpdate(true);
		yield return GlobalVariable.WaitForPointFiveSeconds;
		smalls [i].DOFade (0f, 0.3f).SetUpdate(true);
		yield return GlobalVariable.WaitForPointFiveSeconds;
		smalls [i].DOFade (1f, 0.3f).SetUpdate(true);
	}

	/// <summary>
	/// Clears every faded element so a later Reset and Show starts from blank; tr_Hand is killed
	/// before its position is set so the looping tween cannot move it again. A skip stops the
	/// script and does what its end does for the board input and the narration.
	/// </summary>
	public void EndTeaching(){
		StopCoroutine ("IShow");
		MD.isTaped = false;
		GameController.Instance.HideSpeakingTeaching ();
		// Resets the status to GameIdle and refocuses the game UI before the panel's alphas are
		// cleared.
		Cancel ();
		teaching.alpha = 0;
		Pages [3].alpha = 0;
		for (int i = 0; i < smalls.Length; i++) {
			smalls [i].alpha = 0;
		}
		Grids.alpha = 0;
		Text_page4.alpha = 0;
		Text_page3.alpha = 0;
		tr_Hand.DOKill ();
		tr_Hand.localPosition = new Vector3 (10f, 180f);
	}

	public void Cancel(){
		// Undoes the GameEnd status and UITeaching type that IShow sets, then gives UIGame focus
		// and refreshes it.
		MD.gameStatus = GameStatus.GameIdle;
        UIGame.Instance.Select();
        UIGame.Instance.UpdateUI ();
		UIBase.curretnUI.uiType = UIType.UIGame;
	}
}
