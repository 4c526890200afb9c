/*
 * Switches one egg display between whole and broken: Show turns on the object with the whole egg,
 * EggBreak swaps in the broken one, and Hide turns the object off.
 */
using UnityEngine;

/// <summary>
/// 胜利界面上的一个彩蛋：完整的蛋，打碎后换成碎蛋
/// </summary>
public class GameEggModel : MonoBehaviour
{
    [SerializeField]
    private GameObject go_Egg;
    [SerializeField]
    private GameObject go_EggBroken;

    public void EggBreak()
    {
        go_Egg.SetActive(false);
        go_EggBroken.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Show()
    {
        gameObject.SetActive(true);
        go_Egg.SetActive(true);
        go_EggBroken.SetActive(false);
    }
}
