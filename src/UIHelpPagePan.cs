/*
 * Shows or hides one help page along with its looping frame animations. Show activates the object
 * before starting the animations, and Hide stops them before deactivating it.
 */
using UnityEngine;

public class UIHelpPagePan : MonoBehaviour {

    [SerializeField]
    private FrameAnimTextrueResourcesLoad[] frameAnims;

    #region API

    public void Show()
    {
        gameObject.SetActive(true);

        for (int i = 0; i < frameAnims.Length; i++)
        {
            frameAnims[i].ShowLoopAnim();
        }
      
    }

    public void Hide()
    {
        for (int i = 0; i < frameAnims.Length; i++)
        {
            frameAnims[i].HideLoopAnim();
        }
        gameObject.SetActive(false);
    }

    #endregion

}
