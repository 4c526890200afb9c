/*
 * TriggerPortal starts a coroutine by name that hides the character's child, waits half of
 * float_PortalTime, moves the character to the target, and shows the child again. Reset stops that
 * coroutine by the same name and reshows the child.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 传送门：小人消失后出现在目标格子
/// </summary>
public class GameLevelPortal : MonoBehaviour
{
    [SerializeField]
    private int int_TargetIndex;
    [SerializeField]
    private Transform tr_Target;
    //消失到出现的时间
    [SerializeField]
    private float float_PortalTime = 3f;

    private Transform tr_Character;
    private Transform tr_Child;

    public void Init(Transform characterTransform, Transform child, Material mat)
    {
        tr_Character = characterTransform;
        tr_Child = child;
    }

    public void Reset()
    {
        // A string StopCoroutine only stops coroutines started with the same string, as
        // TriggerPortal does.
        StopCoroutine("ITriggerPortal");
        if (tr_Child != null)
        {
            tr_Child.gameObject.SetActive(true);
        }
    }

    public void SetPortalData()
    {
        Reset();
    }

    public int GetTarget_Index()
    {
        return int_TargetIndex;
    }

    public void TriggerPortal()
    {
        StartCoroutine("ITriggerPortal");
    }

    IEnumerator ITriggerPortal()
    {
        tr_Child.gameObject.SetActive(false);
        // Half the portal time, for example 1.5 seconds with the default 3.
        yield return new WaitForSeconds(float_PortalTime / 2);
        tr_Character.position = tr_Target.position;
        tr_Child.gameObject.SetActive(true);
    }
}
