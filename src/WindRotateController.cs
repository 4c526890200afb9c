/*
 * Plays the wind particle systems. DoAnim activates the object first, then starts each system;
 * Reset hides the object again.
 */
using UnityEngine;

public class WindRotateController : MonoBehaviour
{
    #region SubComponent
    [SerializeField]
    private ParticleSystem[] windRotateSystem;
    #endregion
    public void DoAnim()
    {
        this.gameObject.SetActive(true);
        for (int i = 0; i < windRotateSystem.Length; i++)
        {
            windRotateSystem[i].Play();
        }
    }

    public void Reset()
    {
        this.gameObject.SetActive(false);
    }
}
