using UnityEngine;

public class ElementBallController : MonoBehaviour
{

    public void DoAnim()
    {
    }

    public void Reset()
    {
    }
}
