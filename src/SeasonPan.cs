/*
 * Shows a season icon, switches a particle material's texture to match and plays the particles.
 */
using UnityEngine;
using UnityEngine.UI;

public class SeasonPan : MonoBehaviour 
{
    [SerializeField]
    private Image img_Season;

    [SerializeField]
    private Sprite[] sp_Seasons;

    [SerializeField]
    private ParticleSystem particle_Season;

    [SerializeField]
    private Texture[] tex_Seasons;

    [SerializeField]
    private Material mat_Season;

    public void Reset()
    {
        img_Season.sprite = sp_Seasons[2];
    }

    public void SetData(int index)
    {
        // index selects from both sp_Seasons and tex_Seasons, so the two arrays must keep the same
        // order.
        img_Season.sprite = sp_Seasons[index];

        SetParticleSystem(index);
    }

    private void SetParticleSystem(int index)
    {
        mat_Season.mainTexture = tex_Seasons[index];
        particle_Season.Play();
    }
}
