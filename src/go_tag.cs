/*
 * Swaps the renderer's material for the tag_material entry at index; an index outside the array
 * throws.
 */
using UnityEngine;

public class go_tag : MonoBehaviour
{
    [SerializeField]
    private Material[] tag_material;
    [SerializeField]
    private MeshRenderer tag_Renderer;

    public void SetTagMaterial(int index)
    {
        tag_Renderer.material = tag_material[index];
    }
}
