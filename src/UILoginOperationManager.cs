/*
 * Handles the login screen buttons. Each handler plays the click sound, disables buttons through
 * EventSystemController and switches UILogin to another screen. The first handler also starts the
 * websocket connection before showing the connecting screen. The first two also record a click
 * event with TalkingDataManager, while the last one goes straight to the main screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILoginOperationManager : MonoBehaviour {

    [SerializeField]
    private Button btn_HaveMagicStone;

    public void SetData() {

        // Buttons are enabled again here because every click handler below disables them.
        EventSystemController.Instance.ActiviteBtns();
        btn_HaveMagicStone.Select();
    }

    public void OnBtnHaveMagicStoneClick() {

        TalkingDataManager.ClickBtn("有无魔法石", "有");
        AudioManager.Instance.PlayButtonClickSound();
        EventSystemController.Instance.InActiviteBtns();
        // The connection starts before the screen change, so the connecting screen opens with the
        // connection already under way.
        ALNOZOWebSocket.Instance.Connect();
        UILogin.Instance.GoTo(ALNOZOMsgEnum.UIType.UIConnecting);
    }

    public void OnBtnDontHaveMagicStoneClick() {

        TalkingDataManager.ClickBtn("有无魔法石", "无");
        AudioManager.Instance.PlayButtonClickSound();
        EventSystemController.Instance.InActiviteBtns();
        UIWhatIsMagicStone.Instance.ShowBg();
        UILogin.Instance.GoTo(ALNOZOMsgEnum.UIType.UIWhatIsMagicStone);
    }

    public void OnBtnTeachVideoClick() {
        AudioManager.Instance.PlayButtonClickSound();
        EventSystemController.Instance.InActiviteBtns();
        UILogin.Instance.GoTo(ALNOZOMsgEnum.UIType.UIMain);
    }
}
