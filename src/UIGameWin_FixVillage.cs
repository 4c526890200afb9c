using UnityEngine;

public class UIGameWin_FixVillage : UIBase
{
    private static UIGameWin_FixVillage _Instance;

    public static UIGameWin_FixVillage Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIGameWin_FixVillageOperationManager operationManager;

    private void OnEnable()
    {
        _Instance = this;
    }

    public void CunZhangOut()
    {
    }

    public void FocusBtn()
    {
    }

    public void Release()
    {
    }
}
