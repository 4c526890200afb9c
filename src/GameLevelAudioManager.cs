/*
 * Restarts level ambience at volume 1: the animal sound on every Reset, the water sound only if
 * bool_HasWater is set.
 */
using UnityEngine;

public class GameLevelAudioManager : MonoBehaviour
{
    /// <summary>
    /// true为有水声的关卡.
    /// </summary>
    [SerializeField]
    private bool bool_HasWater;

    public void Reset()
    {
        if (bool_HasWater)
        {
            AudioManager.Instance.PlayWaterSound(1f);
        }

        AudioManager.Instance.PlayAnimalSound(1f);
    }
}
