using UnityEngine;

public class NewObjectPooler : MonoBehaviour
{

    public GameObject GetPooledGameObject()
    {
        return null;
    }

    public void Reset()
    {
    }
}
