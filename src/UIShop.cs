using UnityEngine;

public class UIShop : UIBase
{
    private static UIShop _Instance;

    public static UIShop Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIShopOperationManager operationManager;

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
