using UnityEngine;

public class UIGame : UIBase
{
    private static UIGame _Instance;

    public static UIGame Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIGameOperationManager operationManager;

    private void OnEnable()
    {
        _Instance = this;
    }

    public void ContinueCountDown()
    {
    }

    public void Lock()
    {
    }

    public void ResetUI()
    {
    }

    public void ResetUnLock()
    {
    }

    public void SetArrowToGreen(int index)
    {
    }

    public void SetArrowToNormal(int index, int operation)
    {
    }

    public void SetArrowToRed(int index)
    {
    }

    public void ShowEncourage()
    {
    }

    public void StopCountDown()
    {
    }

    public void StopShowEncourage()
    {
    }

    public void UpdateEggCount(int count)
    {
    }

    public void UpdateUI()
    {
    }

    public void Release()
    {
    }

    public void Select()
    {
    }
}
