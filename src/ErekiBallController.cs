/*
 * Shows its own GameObject on DoAnim and hides it on Reset.
 */
using UnityEngine;

public class ErekiBallController : MonoBehaviour
{

    public void DoAnim()
    {
        gameObject.SetActive(true);
    }

    public void Reset()
    {
        gameObject.SetActive(false);
    }
}
