/*
 * Passes each call straight through to the serialized villageModel, adding no logic of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class VillageModelController : MonoBehaviour
{
    [SerializeField]
    private VillageModel villageModel;
    public void Show()
    {
        villageModel.Show();
    }
    public void Hide()
    {
        villageModel.Hide();
    }
    public void Reset()
    {
        villageModel.Reset();
    }
    public void ShowAnim()
    {
        villageModel.ShowAnim();
    }

}
