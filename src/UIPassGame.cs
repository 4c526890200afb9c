using UnityEngine;

public class UIPassGame : UIBase
{
    private static UIPassGame _Instance;

    public static UIPassGame Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIPassGameOperationManager operationManager;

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
