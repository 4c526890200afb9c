using UnityEngine;

public class UIWhatIsMagicStone : UIBase
{
    private static UIWhatIsMagicStone _Instance;

    public static UIWhatIsMagicStone Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIWhatIsMagicStoneOperationManager operationManager;

    private void OnEnable()
    {
        _Instance = this;
    }

    public void DragNextPage()
    {
    }

    public void DragPrePage()
    {
    }

    public void EnableInput()
    {
    }

    public bool IsEnableInput()
    {
        return false;
    }

    public void Release()
    {
    }

    public void ShowBg()
    {
    }
}
