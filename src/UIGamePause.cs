using UnityEngine;

public class UIGamePause : UIBase
{
    private static UIGamePause _Instance;

    public static UIGamePause Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIGamePauseOperationManager operationManager;

    private void OnEnable()
    {
        _Instance = this;
    }

    public bool IsUIGamePauseHide()
    {
        return false;
    }

    public bool IsUIGamePauseShow()
    {
        return false;
    }

    public void Release()
    {
    }

    public void Select()
    {
    }
}
