/*
 * Drives the end box through its Idle, Show and PickUp animation clips by name, and starts or
 * stops its lighting particles. Reset stops the light and returns the box to Idle.
 */
using UnityEngine;

/// <summary>
/// 终点的宝箱：小人靠近时出现，拾取时打开
/// </summary>
public class GameLevelPickUp : MonoBehaviour
{
    [SerializeField]
    private Animation anim_PickUp;
    [SerializeField]
    private ParticleSystem particle_Lighting;

    public void Reset()
    {
        particle_Lighting.Stop();
        anim_PickUp.Play("Idle");
    }

    public void ShowPickUp()
    {
        anim_PickUp.Play("Show");
    }

    public void ShowParticleLighting()
    {
        particle_Lighting.Play();
    }

    public void PickUp()
    {
        anim_PickUp.Play("PickUp");
    }
}
