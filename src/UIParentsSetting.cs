using UnityEngine;

public class UIParentsSetting : UIBase
{
    private static UIParentsSetting _Instance;

    public static UIParentsSetting Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIParentsSettingOperationManager operationManager;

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
