using UnityEngine;

public class UILevelSelect : UIBase
{
    private static UILevelSelect _Instance;

    public static UILevelSelect Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    public UILevelSelectOperationManager operationManager;

    private void OnEnable()
    {
        _Instance = this;
    }

    public void FocusBtn()
    {
    }

    public void Release()
    {
    }
}
