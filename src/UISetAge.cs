using UnityEngine;

public class UISetAge : UIBase
{
    private static UISetAge _Instance;

    public static UISetAge Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UISetAgeOperationManager operationManager;

    private void OnEnable()
    {
        _Instance = this;
    }
}
