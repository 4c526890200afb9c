using UnityEngine;

public class MapGenerator : MonoBehaviour
{
    private static MapGenerator _Instance;

    public static MapGenerator Instance
    {
        get
        {
            return _Instance;
        }
    }

    private void Awake()
    {
        _Instance = this;
    }

    public void InitCamera(Transform cameraTransform, Vector3 posParams, Vector3 rotParams)
    {
    }

    public void ResetEggs()
    {
    }
}
