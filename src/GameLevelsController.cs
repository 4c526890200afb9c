/*
 * Keeps one instance of the prefab stored in MD.go_CurrentLevelGameObject and rebuilds it only
 * when that prefab changes. Each new GameLevelController receives the scene's character, camera
 * and material.
 */
using UnityEngine;

/// <summary>
/// 持有当前关卡（由Loading场景加载的关卡预制体实例化）和它的GameLevelController
/// </summary>
public class GameLevelsController : MonoBehaviour
{
    [SerializeField]
    private Transform tr_Character;
    [SerializeField]
    private Transform tr_Child;
    [SerializeField]
    private Camera camera_Main;
    [SerializeField]
    private Transform tr_Camera;
    [SerializeField]
    private Material mat;

    private GameObject go_LevelPrefab;
    private GameObject go_Level;
    private GameLevelController levelController;

    /// <summary>
    /// 关卡预制体变化时重新实例化当前关卡
    /// </summary>
    public void SetGameLevel(int levelIndex)
    {
        // With the same prefab and a live instance, the instance is kept, so a replay does not
        // instantiate the level again.
        if (go_LevelPrefab == MD.go_CurrentLevelGameObject && go_Level != null)
        {
            return;
        }
        if (go_Level != null)
        {
            // Destroy takes effect at the end of the frame, so the old level exists alongside the
            // new one until then.
            Destroy(go_Level);
        }
        go_LevelPrefab = MD.go_CurrentLevelGameObject;
        go_Level = Instantiate(go_LevelPrefab, transform);
        levelController = go_Level.GetComponent<GameLevelController>();
        // GetLevelController returns the controller set here, which is null before the first call.
        levelController.Init(tr_Character, camera_Main, tr_Camera, tr_Child, mat);
    }

    public GameLevelController GetLevelController(int levelIndex)
    {
        return levelController;
    }
}
