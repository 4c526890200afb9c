using UnityEngine;

public class UILogin : UIBase
{
    private static UILogin _Instance;

    public static UILogin Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UILoginOperationManager operationManager;

    private void OnEnable()
    {
        _Instance = this;
    }

    public void Release()
    {
    }

    public void Select()
    {
    }
}
