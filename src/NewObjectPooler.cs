/*
 * Recycles instances of one prefab: a request returns the first inactive instance in creation
 * order, or else creates a new one under tr_Parent and keeps it for later requests.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 对象池：取出未使用的对象，不够时从预制体创建
/// </summary>
public class NewObjectPooler : MonoBehaviour
{
    [SerializeField]
    private GameObject pooledObject;
    [SerializeField]
    private Transform tr_Parent;

    private List<GameObject> pooledObjects = new List<GameObject>();

    /// <summary>
    /// 返回一个未激活的对象，由调用者激活
    /// </summary>
    public GameObject GetPooledGameObject()
    {
        for (int i = 0; i < pooledObjects.Count; i++)
        {
            if (!pooledObjects[i].activeSelf)
            {
                return pooledObjects[i];
            }
        }
        // The pool grows by one only when every stored instance is active. A new instance starts
        // inactive, so a caller that never activates it gets the same one back next time.
        GameObject go = Instantiate(pooledObject, tr_Parent);
        go.SetActive(false);
        pooledObjects.Add(go);
        return go;
    }

    /// <summary>
    /// 收回所有对象
    /// </summary>
    public void Reset()
    {
        // Reset only deactivates, so the list never shrinks.
        for (int i = 0; i < pooledObjects.Count; i++)
        {
            pooledObjects[i].SetActive(false);
        }
    }
}
