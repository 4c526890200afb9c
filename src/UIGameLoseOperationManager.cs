/*
 * Handles the lose screen's replay prompt. SetData focuses the replay button and shows the
 * starting count, and either a click or the end of the IReplay countdown returns to the game
 * screen through GameController.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class UIGameLoseOperationManager : MonoBehaviour
{
	[SerializeField]
	private Button btn_Replay;
	[SerializeField]
	private Text txt_Info;	
	[SerializeField]
	private int int_CountDownTime;

	private Coroutine replayRoutine;

	public 	void SetData(){
		btn_Replay.Select (); 
		txt_Info.text = int_CountDownTime.ToString ();
	}

	public void OnBtnReplayClick()
	{		
		GameController.Instance.GameLoseUI_To_GameUI ();
	}

	void Replay()
	{
		// Stops any earlier countdown so two routines never write the text at once.
		if (replayRoutine != null)
			StopCoroutine (replayRoutine);
		replayRoutine = StartCoroutine (IReplay ());
	}

	IEnumerator IReplay(){
		for (int i = 0; i < int_CountDownTime; i++) {
			// With int_CountDownTime 3, the text shows 3, 2 and 1 for a second each before the
			// transition runs.
			txt_Info.text = (int_CountDownTime - i).ToString ();
			yield return GlobalVariable.WaitForOneSeconds;
		}
		GameController.Instance.GameLoseUI_To_GameUI ();
		txt_Info.text = string.Empty;
		yield return null;
	}
}
