/*
 * Exposes the book model's Animation component set in the inspector.
 */
using UnityEngine;

public class MagicBookModelController : MonoBehaviour
{
    [SerializeField]
    private Animation anim;

    public Animation GetMagicBookAnim()
    {
        return anim;
    }
}
