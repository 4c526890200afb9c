/*
 * Drives one village prefab's legacy Animation component by clip name. Show plays "Idle" and then
 * activates the object, the Play methods start the numbered Fix and Idle clips, and the length
 * getters return a clip's length in seconds so a caller can wait out a fix animation.
 */
using UnityEngine;

public class FixVillageAnim : MonoBehaviour
{

	[SerializeField]
	private Animation anim;

	public void Show()
	{
		PlayIdleAnim ();
		gameObject.SetActive (true); 
	}

	public void PlayIdleAnim(){
		anim.Play ("Idle");
	}

	public 	void PlayFixVillageAnim(){
		anim.Play ("Fix");
	}

	public void PlayFix1VillageAnim()
	{
		anim.Play ("Fix1");
	}

	public void PlayFix2VillageAnim()
	{
		anim.Play ("Fix2");
	}

	public void PlayFix3VillageAnim()
	{
		anim.Play ("Fix3");
	}

	public void PlayFix4VillageAnim()
	{

	}

	public void PlayIdle1Anim(){
		anim.Play ("Idle1");
	}
	public void PlayIdle2Anim(){
		anim.Play ("Idle2");
	}
	public void PlayIdle3Anim(){
		anim.Play ("Idle3");
	}
	public void PlayIdle4Anim(){
		anim.Play ("Idle4");
	}


	public float  GetAnimLength()
	{
		return anim ["Fix"].length;
	}

	public float  GetAnim1Length()
	{
		return anim ["Fix1"].length;
	}

	public float  GetAnim2Length()
	{
		return anim ["Fix2"].length;
	}

	public float  GetAnim3Length()
	{
		return anim ["Fix3"].length;
	}
	public float  GetAnim4Length()
	{
		return anim ["Fix3"].length;
	}
}
