using UnityEngine;

public class ALNOZOWebSocket : MonoBehaviour
{
    private static ALNOZOWebSocket _Instance;

    public static ALNOZOWebSocket Instance
    {
        get
        {
            return _Instance;
        }
    }

    private void Awake()
    {
        _Instance = this;
    }

    public void Connect()
    {
    }

    public void ConnectingSuccess()
    {
    }

    public void DisConnectAsync()
    {
    }

    public bool IsConnectingSuccess()
    {
        return false;
    }

    public void Reconnect()
    {
    }

    public void SendFunction(string function)
    {
    }
}
