using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the "Hit" clip once, then falls back to the "Idle" clip.
/// </summary>
public class GameMagicBangModel : MonoBehaviour
{
    [SerializeField]
    private Animation anim;

    public void Hit()
    {
        PlayHitAnim();
        // Started by name so a repeat hit stops the pending Idle by the same string. The coroutine
        // name must stay "IPlayIdle".
        StopCoroutine("IPlayIdle");
        StartCoroutine("IPlayIdle");
    }

    IEnumerator IPlayIdle()
    {
        // Waits the full length of the "Hit" clip so that Idle does not cut it short.
        yield return new WaitForSeconds(AnimTime("Hit"));
        PlayIdleAnim();
    }

    public void PlayIdleAnim()
    {
        PlayAnim("Idle");
    }

    private void PlayHitAnim()
    {
        PlayAnim("Hit");
    }

    private float AnimTime(string animName)
    {
        // The Animation component must hold a clip with this exact name.
        return anim[animName].length;
    }

    private void PlayAnim(string animName)
    {
        anim.Play(animName);
    }    
}
