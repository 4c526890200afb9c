using UnityEngine;

public class UIGameRandomTeaching : UIBase
{
    private static UIGameRandomTeaching _Instance;

    public static UIGameRandomTeaching Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIGameRandomTeachingOperationManager operationManager;

    private void OnEnable()
    {
        _Instance = this;
    }
}
