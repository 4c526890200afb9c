/*
 * Main menu screen, shown at scene start when the stone is already connected. Each show plays the
 * menu music, shows the village models and fills the operation manager.
 */
using System.Collections;
using UnityEngine;

public class UIMain : UIBase
{
    private static UIMain _Instance;

    public static UIMain Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIMainOperationManager operationManager;

    private void OnEnable()
    {
        _Instance = this;
    }

    //修复村庄的模型
    private VillageDestroyFixModelsController villageModels;

    /// <summary>
    /// 从游戏返回主界面场景时魔法石已连接，直接展示主界面
    /// </summary>
    private void Start()
    {
        if (ALNOZOWebSocket.Instance.IsConnectingSuccess())
        {
            Show();
        }
    }

    protected override IEnumerator IShow()
    {
        AudioManager.Instance.PlayUIMainMusic();
        ShowVillageModels();
        operationManager.SetData();
        yield break;
    }

    /// <summary>
    /// 每通过三关修复一座村庄模型（模型在Loading场景中预加载）
    /// </summary>
    private void ShowVillageModels()
    {
        // The model object is instantiated once per UIMain and then reused. The field is not
        // serialized, so it starts null.
        if (villageModels == null)
        {
            // The preloaded prefab is used first; Resources.Load is the fallback when MD holds
            // none.
            GameObject go = MD.go_VillageDestroyFixModels != null ? MD.go_VillageDestroyFixModels : Resources.Load(GlobalVariable.FixModels_Path) as GameObject;
            villageModels = Instantiate(go).GetComponent<VillageDestroyFixModelsController>();
        }
        // ShowModels runs on every show, not only after the first instantiation.
        villageModels.ShowModels();
    }

    public void FocusBtn()
    {
        operationManager.FocusBtn();
    }

    /// <summary>
    /// 离开场景前停止界面上的协程
    /// </summary>
    public void Release()
    {
        StopAllCoroutines();
        operationManager.StopAllCoroutines();
    }
}
