/*
 * Moves this object along one of five inspector-set waypoint routes. Each public method only picks
 * the route and passes the duration through to a shared CatmullRom path tween.
 */
using DG.Tweening;
using UnityEngine;

public class InitFlySpiritController : MonoBehaviour
{
    [SerializeField]
    private Transform[] tr_FlyToBookWayPoints;
    [SerializeField]
    private Transform[] tr_FlyAroundWayPoints;
    [SerializeField]
    private Transform[] tr_FlyLeftToRightBookWayPoints;
    [SerializeField]
    private Transform[] tr_FlyRightToLeftBookWayPoints;
    [SerializeField]
    private Transform[] tr_FlyHoleBookWayPoints;

    private Vector3[] v3_SpiritPath;

    public void DoFlyToBookAnim(float duration)
    {
        DoSpiritWayPointsAnim(tr_FlyToBookWayPoints, duration);
    }

    public void DoFlyAroundWayPointsAnim(float duration)
    {
        DoSpiritWayPointsAnim(tr_FlyAroundWayPoints, duration);
    }

    public void DoFlyLeftToRightBookAnim(float duration)
    {
        DoSpiritWayPointsAnim(tr_FlyLeftToRightBookWayPoints, duration);
    }

    public void DoFlyRightToLeftBookAnim(float duration)
    {
        DoSpiritWayPointsAnim(tr_FlyRightToLeftBookWayPoints, duration);
    }

    public void DoFlyHoleBookAnim(float duration)
    {
        DoSpiritWayPointsAnim(tr_FlyHoleBookWayPoints, duration);
    }


    private void DoSpiritWayPointsAnim(Transform[] transforms, float duration)
    {
        // Positions are copied into a new array when the call is made, so moving the waypoint
        // objects later does not bend a path that is already running. The array length equals the
        // waypoint count.
        v3_SpiritPath = new Vector3[transforms.Length];
        for (int i = 0; i < transforms.Length; i++)
        {
            v3_SpiritPath[i] = transforms[i].position;
        }

        // Uses linear easing on a curved path through every waypoint, in full 3D so that height
        // changes are kept.
        transform.DOPath(v3_SpiritPath, duration, PathType.CatmullRom, PathMode.Full3D).SetEase(Ease.Linear);
    }
}
