/*
 * Plays a timed effect sequence in one coroutine: element balls appear one by one, then an
 * explosion, then a wind rotation, then the ereki balls one by one. DoAnim first resets every
 * piece to hidden, then restarts the coroutine, so repeat calls begin again from an empty scene.
 * The wait before each step is the gap since the previous step.
 */
using UnityEngine;
using System.Collections;

public class FixParticleController : MonoBehaviour
{
    [SerializeField]
    private ElementBallController[] elementBallsController;

    [SerializeField]
    private ExplosionController explosionController;

    [SerializeField]
    private WindRotateController windRotateController;

    [SerializeField]
    private ErekiBallController[] erekiBallsController;

    [SerializeField]
    private float float_ElementBallsWaitTime = 0.15f;
    /// <summary>
    /// Unlike the element-ball wait, this and the next two waits are not serialized, so they can
    /// only be changed here in code.
    /// </summary>
    private float float_ExpolsionWaitTime = 4.5f;
    private float float_WindRotateWaitTime = 3.0f;
    private float float_ErekiBallWaitTime = 0.15f;

    void Start()
    {
        // The sequence plays on its own at scene start only when the current level's
        // fixVillageIndex is 19; otherwise a caller must invoke DoAnim.
        if (MD.currentLevelData.fixVillageIndex == 19)
        {
            DoAnim();
        }
    }

    public void DoAnim()
    {
        Reset();
        // Started by name so a repeat call stops the running sequence by the same string.
        StopCoroutine("IDoAnim");
        StartCoroutine("IDoAnim");
    }

    IEnumerator IDoAnim()
    {
        // Each ball waits before it appears. With three balls at 0.15 s they show at 0.15, 0.30
        // and 0.45 s, the explosion at 4.95 s, and the wind at 7.95 s.
        for (int i = 0; i < elementBallsController.Length; i++)//展示元素球
        {
            yield return new WaitForSeconds(float_ElementBallsWaitTime);
            elementBallsController[i].DoAnim();
        }

        //--播放爆炸--
        yield return new WaitForSeconds(float_ExpolsionWaitTime);
        explosionController.DoAnim();

        //--展现龙卷风--
        yield return new WaitForSeconds(float_WindRotateWaitTime);
        windRotateController.DoAnim();

        //--展现波粒子--
        for (int i = 0; i < erekiBallsController.Length; i++)
        {
            yield return new WaitForSeconds(float_ErekiBallWaitTime);
            erekiBallsController[i].DoAnim();
        }
    }

    /// <summary>
    /// Hides every piece by calling its Reset, in the order they appear in the sequence.
    /// </summary>
    public void Reset()
    {
        for (int i = 0; i < elementBallsController.Length; i++)
        {
            elementBallsController[i].Reset();
        }
        explosionController.Reset();
        windRotateController.Reset();
        for (int i = 0; i < erekiBallsController.Length; i++)
        {
            erekiBallsController[i].Reset();
        }
    }

}
