using UnityEngine;

public class UIGameRandomInGuide : UIBase
{
    private static UIGameRandomInGuide _Instance;

    public static UIGameRandomInGuide Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIGameRandomInGuideOperationManager operationManager;

    private void OnEnable()
    {
        _Instance = this;
    }
}
