/*
 * Waits a fixed delay after a successful connection, then sends the player to the main screen if
 * their age is already set, otherwise to the age-setup screen.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// UI连线成功界面的functional manager
/// </summary>
public class UIConnectingSuccessOperationManager : MonoBehaviour {

    private float float_WaitForSeconds = 1f;

    #region API

    public void SetData()
    {
        GoToUIMain();
    }

    #endregion

    #region logic

    private void GoToUIMain()
    {
        StartCoroutine(IGoToUIMain());
    }

    private IEnumerator IGoToUIMain()
    {
        // float_WaitForSeconds is 1, so the success screen stays up for one second of scaled time.
        yield return new WaitForSeconds(float_WaitForSeconds);

        if (MD.userInfoData.isSetUserAge)
        {
            UIConnectingSuccess.Instance.GoTo(ALNOZOMsgEnum.UIType.UIMain);
        }
        else
        {
            UIConnectingSuccess.Instance.GoTo(ALNOZOMsgEnum.UIType.UISetAge);
        }

    }

    #endregion
}
