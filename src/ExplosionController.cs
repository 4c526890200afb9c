/*
 * Shows its GameObject and plays each assigned particle system in array order; Reset only
 * deactivates the object.
 */
using UnityEngine;

public class ExplosionController : MonoBehaviour
{
    [SerializeField]
    private ParticleSystem[] explosionSystem;
    public void DoAnim()
    {
        // The object is activated first so the particle systems are live when Play is called on
        // them.
        gameObject.SetActive(true);
        for (int i = 0; i < explosionSystem.Length; i++)
        {
            explosionSystem[i].Play();
        }
    }

    public void Reset()
    {
        gameObject.SetActive(false);
    }
}
