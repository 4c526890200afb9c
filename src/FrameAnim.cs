/*
 * Plays a frame animation on a UI Image by swapping its sprite on a coroutine. ShowAnim runs once
 * and then calls an optional callback after the last frame. ShowLoopAnim repeats until
 * HideLoopAnim stops it and puts back the first sprite.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;//需要用到事件脚本的时候需要引用

//UI序列帧动画
public class FrameAnim : MonoBehaviour {
    //展示序列的图片
    public Image img;
    //序列帧图片合集
    public Sprite[] sprites;
    //每一帧的播放时间
    public float time = 0.04f;

    //播放序列帧动画的方法
    public void ShowAnim(UnityAction callBack = null)
    {
        //通过手动指定为起始播放的图片
        //指定为 sprites[0]的目的 只是为了正常播放动画时展示的图片确保是 序列帧图片合集中的第一张图片
        img.sprite = sprites[0];
        //单独的启动一个协程方法，实现每一帧的切换
        StartCoroutine(IShowAnim(callBack));
    }

    /// <summary>
    /// The loop is started by its method name because StopCoroutine with a string only stops
    /// coroutines started the same way. A ShowAnim run, started from an IEnumerator, is not stopped
    /// by HideLoopAnim.
    /// </summary>
    public void ShowLoopAnim()
    {
        img.sprite = sprites[0];
        StartCoroutine("IShowLoopAnim");
    }

    public void HideLoopAnim()
    {
        StopCoroutine("IShowLoopAnim");
        img.sprite = sprites[0];
    }

    /// <summary>
    /// sprites needs at least one element, since ShowLoopAnim reads sprites[0] first. With the
    /// default 0.04 seconds per frame, a 25-sprite array takes one second per pass.
    /// </summary>
    IEnumerator IShowLoopAnim()
    {
        while (true)
        {
            for (int i = 0; i < sprites.Length; i++)
            {
                //播放至当前的那一帧的图片
                img.sprite = sprites[i];
                //等待每一帧播放的时间
                yield return new WaitForSeconds(time);
            }
        }
    }

    //协同程序的方法
    IEnumerator IShowAnim(UnityAction callBack=null)
    {
        //遍历所有的图片
        for (int i = 0; i < sprites.Length; i++)
        {
            //播放至当前的那一帧的图片
            img.sprite = sprites[i];
            //等待每一帧播放的时间
            yield return new WaitForSeconds(time);
        }
        //当动画播放完成后再执行后续的行为（如隐藏当前动画或者直接显示下一个动画）
        if (callBack != null)
        {
            // This runs only after the last sprite's wait ends, so the last frame stays on screen
            // for a full period first.
            callBack();
        }
    }
}
