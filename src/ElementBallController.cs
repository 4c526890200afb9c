/*
 * DoAnim shows the ball, starts its particles and eases it to a serialized local end point; Reset
 * returns it, hidden, to its recorded start.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 元素球：修复村庄时飞向村庄
/// </summary>
public class ElementBallController : MonoBehaviour
{
    [SerializeField]
    private ParticleSystem particle_Ball;
    [SerializeField]
    private Vector3 v3_EndPos;
    [SerializeField]
    private float float_Duration = 1f;

    private Vector3 v3_StartPos;
    private bool bool_IsStartPosSet = false;

    public void DoAnim()
    {
        gameObject.SetActive(true);
        particle_Ball.Play();
        transform.DOLocalMove(v3_EndPos, float_Duration).SetEase(Ease.InQuad);
    }

    public void Reset()
    {
        // The start is recorded once, on the first Reset, so that call must come while the ball
        // still sits at its home spot.
        if (!bool_IsStartPosSet)
        {
            v3_StartPos = transform.localPosition;
            bool_IsStartPosSet = true;
        }
        // Killing the tween first stops a running move from pulling the ball off the restored
        // position.
        transform.DOKill();
        transform.localPosition = v3_StartPos;
        particle_Ball.Stop();
        gameObject.SetActive(false);
    }
}
