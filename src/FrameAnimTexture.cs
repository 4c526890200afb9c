/*
 * Plays a frame animation on a RawImage by swapping its texture from a serialized array on a
 * coroutine. ShowAnim steps through once and then calls the optional callback. ShowLoopAnim cycles
 * until HideLoopAnim stops it and restores the first texture.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;//需要用到事件脚本的时候需要引用

//UI序列帧动画
public class FrameAnimTexture : MonoBehaviour {
    //展示序列的图片
    [SerializeField]
    private RawImage rawImg; 
    //序列帧图片合集
    [SerializeField]
    private Texture[] texs;
    //每一帧的播放时间
    [SerializeField]
    private float time = 0.04f;

    //播放序列帧动画的方法
    public void ShowAnim( UnityAction callBack = null)
    {
        //通过手动指定为起始播放的图片
        //指定为 sprites[0]的目的 只是为了正常播放动画时展示的图片确保是 序列帧图片合集中的第一张图片
        rawImg.texture = texs[0];

        //单独的启动一个协程方法，实现每一帧的切换
        StartCoroutine(IShowAnim(callBack));
    }

    /// <summary>
    /// texs must hold at least one texture, since texs[0] is read first.
    /// </summary>
    public void ShowLoopAnim()
    {
        rawImg.texture = texs[0];
        // Started by name so the StopCoroutine string in HideLoopAnim can find it. A once-through
        // ShowAnim coroutine is not stopped that way.
        StartCoroutine("IShowLoopAnim");
    }

    public void HideLoopAnim()
    {
        StopCoroutine("IShowLoopAnim");
        rawImg.texture = texs[0];
    }

    /// <summary>
    /// Each pass shows every texture for time seconds. At the default 0.04, a 10-texture array
    /// loops every 0.4 seconds.
    /// </summary>
    IEnumerator IShowLoopAnim()
    {
        while (true)
        {
            for (int i = 0; i < texs.Length; i++)
            {
                //播放至当前的那一帧的图片
                rawImg.texture = texs[i];
                //等待每一帧播放的时间
                yield return new WaitForSeconds(time);
            }
        }
    }

    //协同程序的方法
    IEnumerator IShowAnim(UnityAction callBack=null)
    {
        //遍历所有的图片
        for (int i = 0; i < texs.Length; i++)
        {
            //播放至当前的那一帧的图片
            rawImg.texture = texs[i];
            //等待每一帧播放的时间
            yield return new WaitForSeconds(time);
        }
        //当动画播放完成后再执行后续的行为（如隐藏当前动画或者直接显示下一个动画）
        if (callBack != null)
        {
            // Called only after the last texture's wait has passed, so the last frame is fully
            // shown before the caller moves on, for example to hide this animation.
            callBack();
        }
    }
}
