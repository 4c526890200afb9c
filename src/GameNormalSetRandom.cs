/*
 * Places a falling stone door on one randomly chosen waypoint of a level. Reset clears the list,
 * SetLevelWayPointsData registers waypoints one by one, and SetData then picks one. SetData
 * parents a new door to it and positions it for the current game mode. It also marks the
 * waypoint's walk type as FallingStoneDoor and starts the door's falling animation.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameNormalSetRandom : MonoBehaviour 
{
    [SerializeField]
    private GameObject go_FallingStoneDoor;

    [SerializeField]
    private List<GameLevelWayPoint> gameLevelWayPoints;

    public void Reset()
    {
        gameLevelWayPoints.Clear();
    }

    public void SetLevelWayPointsData(GameLevelWayPoint levelWayPoint)
    {
        gameLevelWayPoints.Add(levelWayPoint);
    }

    public void SetData()
    {
        // Random.Range with int arguments excludes the upper bound, so the last waypoint (an endless
        // map's target) never gets the door. At least one waypoint must be registered first.
        int nRandomIndex = Random.Range(0, gameLevelWayPoints.Count - 1);

        GameObject go = Instantiate(go_FallingStoneDoor);
        go.transform.SetParent(gameLevelWayPoints[nRandomIndex].transform);        

        // SetParent keeps the world pose by default, so the local position and rotation are
        // overwritten afterwards.
        CheckPosition(go.transform);

        go.transform.localRotation = Quaternion.identity;

        gameLevelWayPoints[nRandomIndex].SetCanWayPointType(AllEnum.GameWayPointCanWalkType.FallingStoneDoor);

        go.GetComponent<GameFallingAnim>().PlayFallingAnim();
    }

    private void CheckPosition(Transform tr)
    {
        AllEnum.GameModel gameModel = MD.gameModel;

        switch (gameModel)
        {
            case AllEnum.GameModel.Normal:
                tr.localPosition = Vector3.zero;
                break;
            case AllEnum.GameModel.Endless:
                tr.localPosition = new Vector3(0, 0.025f, 0);
                break;
        }
    }
}
