using DG.Tweening;
using UnityEngine;

public class GameRandomEggCollider : MonoBehaviour
{
    [SerializeField]
    private Transform tr_Egg;

    private float float_EggY = 0.0f;
    private string str_Giraffe = "Giraffe5";

    /// <summary>
    /// The resting height is captured once, before any lift, so OnTriggerExit returns the egg to it.
    /// </summary>
    private void Start()
    {
        float_EggY = tr_Egg.transform.localPosition.y;
    }

    private void OnTriggerEnter(Collider other)
    {
        // Only a collider named exactly "Giraffe5" lifts the egg.
        if (other.name == str_Giraffe)
        {
            // Raises the egg by 0.3 over 1 second.
            tr_Egg.DOLocalMoveY(float_EggY + 0.3f, 1).SetEase(Ease.OutQuart);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.name == str_Giraffe)
        {
            tr_Egg.DOLocalMoveY(float_EggY, 1).SetEase(Ease.OutQuart);
        }
    }
}
