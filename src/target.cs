using UnityEngine;
using DG.Tweening;

/// <summary>
/// Controller script of a target, that is overlayed on the top of the grids. 
/// </summary>
public class target : MonoBehaviour
{
    /// <summary>
    /// material asset for vertex color update. 
    /// </summary>
    [SerializeField]
    Material[] target_material;

    /// <summary>
    /// Renderer asset for color update. 
    /// </summary>
    [SerializeField]
    MeshRenderer target_Renderer;

    /// <summary>
    /// Sets the tag material.
    /// </summary>
    /// <param name="index">Index.</param>
    public void SetTagMaterial(int index)
    {
        // Index must lie within target_material, or the array access throws. Assigning
        // renderer.material gives this renderer its own material instance.
        target_Renderer.material = target_material[index];
    }
}
