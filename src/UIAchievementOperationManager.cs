/*
 * Runs the achievement screen. Reset clears every medal, re-enables buttons and recomputes totals.
 * The claim button opens a tip panel with a QR code, and the back button leaves for the main UI.
 * The claim button stays disabled unless the pieces across all medals reach int_MedalsTotalCount.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIAchievementOperationManager : MonoBehaviour
{
    [SerializeField]
    private Text txt_CurrentPieces;
    [SerializeField]
    private Button btn_Get;
    [SerializeField]
    private Button btn_Return;
    [SerializeField]
    private UIAchievementMedal[] achievementMedals;
    [SerializeField]
    private int int_MedalsTotalCount;
    [SerializeField]
    private GameObject go_TipPan;
    [SerializeField]
    private Button btn_TipReturn;
    [SerializeField]
    private RawImage rawImg_QRCode;



    public void Reset()
    {
        btn_Get.interactable = false;
        txt_CurrentPieces.text = string.Empty;
        for (int i = 0; i < achievementMedals.Length; i++)
        {
            achievementMedals[i].Reset();
        }

        // Re-enables the buttons that OnBtnBackClick disabled on the way out.
        EventSystemController.Instance.ActiviteBtns();

        InitData();
    }

    private void InitData()
    {
        int n_MedalsTotalCount = 0;
        for (int i = 0; i < achievementMedals.Length; i++)
        {
            n_MedalsTotalCount += achievementMedals[i].GetMedalTotalCount();
        }

        txt_CurrentPieces.text = n_MedalsTotalCount.ToString();

        for (int i = 0; i < achievementMedals.Length; i++)
        {
            achievementMedals[i].SetData();
        }

        // For example, with a target of 12, 11 pieces keep the claim button off, and 12 or more
        // turn it on.
        if (n_MedalsTotalCount >= int_MedalsTotalCount)
        {
            btn_Get.interactable = true;
        }
    }

    public void SetData()
    {
        btn_Return.Select();
    }

    public void OnBtnBackClick()
    {
        EventSystemController.Instance.InActiviteBtns();
        AudioManager.Instance.PlayButtonClickSound();
        UIAchievement.Instance.GoTo(ALNOZOMsgEnum.UIType.UIMain);
    }

    public void OnBtnGetClick()
    {
        go_TipPan.SetActive(true);
        SetQRCode();
        btn_TipReturn.Select();
    }

    public void OnBtnTipReturnClick()
    {
        go_TipPan.SetActive(false);
        btn_Return.Select();
    }

    private void SetQRCode()
    {
        string id = TalkingDataGA.GetDeviceId();
        if (id == null)
        {
            id = "f73dcd79";
        }

        // The token is an MD5 of the medal URL, app version, device id and timestamp plus a fixed
        // suffix. The QR text carries the version, id and time alongside the token.
        string md5Str = MD5Hash.HashString(
          ConstURL.STONEVILLAGE_MEDAL_GET + Application.version +
          id + MD5Hash.GetTimeStamp() + "SALT_PLACEHOLDER");
        string qrCodeInfo = ConstURL.STONEVILLAGE_MEDAL_HASH + Application.version + "&id=" + id + "&time=" + MD5Hash.GetTimeStamp() + "&token=" + md5Str;
        // The QR code is rendered to a 512 by 512 texture.
        rawImg_QRCode.texture = ZXingQRCodeTool.CreateQRCode(qrCodeInfo, 512, 512);
    }
}
