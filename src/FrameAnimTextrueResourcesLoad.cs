/*
 * Loops a frame animation on a RawImage by loading each frame's texture from Resources by path
 * when it is shown, instead of holding all frames in an array. HideLoopAnim stops the loop, shows
 * the start frame again, and unloads unreferenced assets.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FrameAnimTextrueResourcesLoad : MonoBehaviour
{
    [SerializeField]
    private RawImage rawImg;

    [SerializeField]
    private string str_ResourcesFloderPath;

    [SerializeField]
    private int int_FrameAnimsCount;

    /// <summary>
    /// Never assigned here, so it stays 0 and both the start and reset frames are the texture named
    /// 0.
    /// </summary>
    private int int_FrameAnimStartIndex;

    [SerializeField]
    private float float_WaitTime = 0.1f;

    string str_BasePath ="FrameAnims";

    public void ShowLoopAnim()
    {
        // Paths take the form FrameAnims/folder/index. Resources.Load gives null when nothing is
        // at that path, which leaves the RawImage with no texture.
        rawImg.texture = Resources.Load(str_BasePath +"/"+str_ResourcesFloderPath+"/"+int_FrameAnimStartIndex) as Texture;
        StartCoroutine("IShowLoopAnim");
    }

    public void HideLoopAnim()
    {
        StopCoroutine("IShowLoopAnim");
        rawImg.texture = Resources.Load(str_BasePath + "/" + str_ResourcesFloderPath + "/" + int_FrameAnimStartIndex) as Texture;
        // This frees loaded frame textures no longer referenced, now that the RawImage points only
        // at the start frame.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// With int_FrameAnimsCount at 4, each pass loads textures 0, 1, 2, 3 with float_WaitTime
    /// between them, then starts again at 0.
    /// </summary>
    IEnumerator IShowLoopAnim()
    {
        while (true)
        {
            for (int i = 0; i < int_FrameAnimsCount; i++)
            {
                rawImg.texture = Resources.Load(str_BasePath + "/" + str_ResourcesFloderPath + "/" + i) as Texture;
                yield return new WaitForSeconds(float_WaitTime);
            }
        }
    }
}
