/*
 * Drives the intro camera with DOTween: Reset snaps it to a fixed start pose, and Init eases it to
 * a closer pose and then runs a callback. A full-screen image is faded out at the start and faded
 * back in while DoCameraMoveAnim flies the camera to a target. The shake is a separate one-off
 * effect.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

public class InitCameraController : MonoBehaviour
{
    [SerializeField]
    private Image img_Fade;

    private UnityAction callBack;

    /// <summary>
    /// These poses are in local space. Reset applies the start pair and Init tweens to the end
    /// pair, so the 4 s intro move covers the same path each time Reset runs first.
    /// </summary>
    private Vector3 v3_StartPos = new Vector3(-1.17f, 0.95f, 0.24f);
    private Vector3 v3_EndPos = new Vector3(-0.675f, 0.76f, 0.02f);
    private Vector3 v3_StartRot = new Vector3(45f, 110f, 12f);
    private Vector3 v3_EndRot = new Vector3(62f, 90f, 0f);
    private float float_MoveRotateDuration = 4f;
    private float float_FadeOutDuration = 4f;
    private float float_FadeInDuration = 9.3f;
    private float float_CameraMoveDuration = 10f;

    //------------ camera animation
    public void Init(UnityAction callBack)
    {
        this.callBack = callBack;

        // Only the move tween carries OnComplete, so the callback runs once after 4 s even though
        // the rotation runs alongside it.
        transform.DOLocalMove(v3_EndPos, float_MoveRotateDuration, false).SetEase(Ease.InQuad).OnComplete(CameraCompleteMove);
        transform.DOLocalRotate(v3_EndRot, float_MoveRotateDuration).SetEase(Ease.InQuad);
    }

    private void CameraCompleteMove()
    {
        if (null != callBack)
        {
            callBack();
        }
    }

    public void Reset()
    {
        transform.localPosition = v3_StartPos;
        transform.localRotation = Quaternion.Euler(v3_StartRot);
    }

    public void CameraFadeOut()
    {
        img_Fade.DOFade(0f, float_FadeOutDuration).SetEase(Ease.Linear).OnComplete(FadeComplete);
    }

    private void CameraFadeIn()
    {
        // Raycasts are turned off so the reactivated overlay does not block clicks on the UI
        // beneath it.
        img_Fade.raycastTarget = false;
        img_Fade.gameObject.SetActive(true);

        img_Fade.DOFade(1f, float_FadeInDuration).SetEase(Ease.InExpo);
    }

    private void FadeComplete()
    {
        img_Fade.gameObject.SetActive(false);
    }

    public void DoCameraMoveAnim(Transform target)
    {
        CameraFadeIn();

        // The 9.3 s fade ends before this 10 s move, so the screen is fully covered before the
        // camera reaches the target.
        transform.DOMove(target.position, float_CameraMoveDuration).SetEase(Ease.InExpo);
    }

    public void DoCameraShake()
    {
        transform.DOShakeRotation(1.8f, 8f, 8, 65f).SetEase(Ease.InOutCubic);
    }

}
