/*
 * Exposes one public hook for the connecting panel, and its body does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIConnectOperationManager : MonoBehaviour
{
    public void SetData_ConnectingPan()
    {
    }

}
