using UnityEngine;

public class GameFallingAnim : MonoBehaviour
{

    public void PlayFallingAnim()
    {
    }
}
