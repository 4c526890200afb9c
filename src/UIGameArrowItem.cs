using UnityEngine;

public class UIGameArrowItem : MonoBehaviour
{

    public void Lock()
    {
    }

    public void Reset()
    {
    }

    public void SetArrowToNormal(int operation)
    {
    }

    public void SetData(int operation)
    {
    }

    public void SetImageToGreen()
    {
    }

    public void SetImageToRed()
    {
    }

    public void UnLock()
    {
    }
}
