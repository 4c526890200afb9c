/*
 * Coordinates the intro scene. Awake registers a static instance, lowers texture quality, puts the
 * camera at its start pose and keeps the screen from sleeping. InitScene then runs a timed
 * sequence across the UI, camera, model and audio controllers. The camera's move callback hands
 * control to the model controller's book animation, which calls back into this instance for audio,
 * the shake and the final camera move.
 */
using System.Collections;
using UnityEngine;

public class InitGameController : MonoBehaviour
{
    [SerializeField]
    private InitModelController modelController;
    [SerializeField]
    private InitCameraController cameraController;
    [SerializeField]
    private AudioStoryManager audioStoryManager;


    [SerializeField]
    private InitUIManager uiManager;

    private float float_StartWaitTime = 1f;
    private float float_FadeDuration = 1f;
    private float float_ShowBtnGoTime = 1f;
    private static InitGameController _Instance;
    public static InitGameController Instance
    {
        get
        {
            return _Instance;
        }
    }

    private void Awake()
    {
        // The first instance keeps the slot, and later ones do not replace it.
        if (null == _Instance)
        {
            _Instance = this;
        }

        QualitySetting();

        Reset();
        Screen.sleepTimeout = -1;
    }

    private void QualitySetting()
    {
        // A limit of 2 drops the top two mip levels, so textures render at a quarter of their
        // resolution per side.
        QualitySettings.masterTextureLimit = 2;
    }

    public void InitScene()
    {
        // The coroutine is started by name, so renaming IInitScene breaks this call without a
        // compile error.
        StartCoroutine("IInitScene");
    }

    private IEnumerator IInitScene()
    {
        uiManager.Init();


        // Traced timeline: the UI starts at 0 s, the fade at 1 s, the camera and model at 2 s, and
        // the button fade-in at 3 s.
        yield return new WaitForSeconds(float_StartWaitTime);

        CameraFadeOut();

        yield return new WaitForSeconds(float_FadeDuration);

        Init();

        yield return new WaitForSeconds(float_ShowBtnGoTime);
        uiManager.ShowBtnGo();
    }

    private void CameraFadeOut()
    {
        cameraController.CameraFadeOut();
    }

    private void Init()
    {
        modelController.Init();
        cameraController.Init(DoBookAnim);

        audioStoryManager.Init();
    }

    private void Reset()
    {
        cameraController.Reset();
    }

    private void DoBookAnim()
    {
        modelController.DoBookAnim();
    }

    public void PlayOpenBookAudio()
    {
        audioStoryManager.PlayBookAudio();
    }

    public void DoCameraMoveAnim(Transform target)
    {
        cameraController.DoCameraMoveAnim(target);
    }

    public void DoCameraShake()
    {
        cameraController.DoCameraShake();
    }
}
