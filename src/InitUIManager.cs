/*
 * Runs the intro's skip button. It picks a device-specific prompt sprite, keeps the button
 * disabled until its prompt has faded in, forwards a key press to the selected button for
 * remote-control input, and loads the Loading scene on click.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class InitUIManager : MonoBehaviour
{
    private KeyCode DPAD_CENTER = (KeyCode)10;

    [SerializeField]
    private Button btn_Go;
    [SerializeField]
    private Image img_GoGame;
    [SerializeField]
    private Sprite[] sps;
    private float float_ImgGoGameFadeDuration = 1f;

    void Start()
    {
        if (DeviceTypeTool.IsTVOrTVBox())
        {
            // Index 0 is the TV sprite and index 1 covers every other device, so sps needs at
            // least two entries.
            img_GoGame.sprite = sps[0];
        }
        else
        {
            img_GoGame.sprite = sps[1];
        }
    }
    public void Init()
    {
        btn_Go.Select();
    }

    void Update()
    {
        // Clicks the selected object only if it exists, has a Button and is interactable, so a key
        // press before EnableInput does nothing.
        if (Input.GetKeyUp(DPAD_CENTER))
        {
            if (EventSystem.current.currentSelectedGameObject != null)
            {
                if (EventSystem.current.currentSelectedGameObject.GetComponent<Button>() != null && EventSystem.current.currentSelectedGameObject.GetComponent<Button>().interactable)
                {
                    EventSystem.current.currentSelectedGameObject.GetComponent<Button>().onClick.Invoke();
                }
            }
        }
    }


    public void ShowBtnGo()
    {
        btn_Go.interactable = false;

        img_GoGame.gameObject.SetActive(true);
        img_GoGame.DOFade(1f, float_ImgGoGameFadeDuration).SetEase(Ease.InOutCubic).OnComplete(EnableInput);
    }

    private void EnableInput()
    {
        btn_Go.interactable = true;
    }

    public void OnBtnClick()
    {
        SceneManager.LoadScene("Loading");

        // Sends the same event category as the completed-intro event in InitModelController, with
        // a different label.
        TalkingDataManager.ClickBtn("开场动画", "跳过");
    }

}
