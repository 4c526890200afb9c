/*
 * Pre-builds inactive copies of two prefabs into separate stacks on Awake and lends them out: the
 * Get methods pop and activate an instance, the Recover methods deactivate it and push it back for
 * reuse.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameObjectPool : MonoBehaviour
{
    [SerializeField]
    private GameObject Grid;
    [SerializeField]
    private GameObject Plat;

    Stack<GameObject> GridsPool = new Stack<GameObject>();
    Stack<GameObject> PlatsPool = new Stack<GameObject>();

    private void Awake()
    {
        // Fifty of each are made up front and the pool does not grow, so more than fifty
        // outstanding objects of one kind cannot be served.
        CreatePool(50, 50);
    }

    private void CreatePool(int gridCount, int platCount)
    {
        for (int i = 0; i < gridCount; i++)
        {
            GameObject go = GameObject.Instantiate(Grid);
            go.SetActive(false);
            GridsPool.Push(go);
        }

        for (int i = 0; i < platCount; i++)
        {
            GameObject go = GameObject.Instantiate(Plat);
            go.SetActive(false);
            PlatsPool.Push(go);
        }
    }

    /// <summary>
    /// 获取一个空白块
    /// </summary>
    public GameObject GetPlat()
    {
        // Stack.Pop throws InvalidOperationException when the stack is empty, so objects must be
        // recovered before taking more than the pool holds.
        GameObject go = PlatsPool.Pop();
        go.SetActive(true);
        return go;
    }
    /// <summary>
    /// 获取一个网格
    /// </summary>
    public GameObject GetGrid()
    {
        GameObject go = GridsPool.Pop();
        go.SetActive(true);
        return go;
    }

    /// <summary>
    /// 回收网格到池子里
    /// </summary>
    /// <param name="go"></param>
    public void RecoverGridPool(GameObject go)
    {
        go.SetActive(false);
        GridsPool.Push(go);
    }

    /// <summary>
    /// 回收空白块到池子里
    /// </summary>
    /// <param name="go"></param>
    public void RecoverPlatPool(GameObject go)
    {
        go.SetActive(false);
        PlatsPool.Push(go);
    }
}
