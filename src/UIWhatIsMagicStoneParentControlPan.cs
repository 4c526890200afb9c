/*
 * Shows a panel of four buttons. A, B and D reveal an error panel, C opens the buy URL, and
 * closing hides the panel. Show clears any leftover error panel first, and Hide re-enables the
 * info screen's input even if the panel was never shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIWhatIsMagicStoneParentControlPan: MonoBehaviour
{
    [SerializeField]
    private GameObject go_Pan;
    [SerializeField]
    private GameObject go_ErrorPan;
    public void Show()
    {
        HideErrorPan();
        go_Pan.SetActive(true);
    }

    public void OnBtnCloseClick()
    {     
        Hide();
    }
    public void Hide()
    {
        UIWhatIsMagicStone.Instance.EnableInput();
        go_Pan.SetActive(false);
    }
    public void OnBtnAClick()
    {
        ShowErrorPan();       
    }
    public void OnBtnBClick()
    {
        ShowErrorPan();     
    }
    public void OnBtnCClick()
    {
        Application.OpenURL(ConstURL.STONEVILLAGE_BUY_URL);
    }
    public void OnBtnDClick()
    {
        ShowErrorPan();
    }
    private void ShowErrorPan()
    {
        go_ErrorPan.SetActive(true);
    }
    public void HideErrorPan()
    {
        go_ErrorPan.SetActive(false);
    }
    public void OnBtnErrorClose()
    {
        HideErrorPan();
    }
}
