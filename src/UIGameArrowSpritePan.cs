/*
 * Maps a move operation code to an arrow texture from one of three colour sets: normal, green and
 * red. Each getter switches on the integer value of an AllEnum.GameMoveType and returns the
 * element at a fixed index in its own array. The three arrays must therefore be ordered alike:
 * indices 0–2 hold the three straight moves, 3 is left, 4 is right and 5 is pick-up. Only indices
 * 0 to 5 are ever read.
 */
using UnityEngine;

public class UIGameArrowSpritePan : MonoBehaviour
{
    [SerializeField]
    Texture[] tex_Arrows;//8种方向箭头
    [SerializeField]
    Texture[] tex_Arrows_Green;//8种方向箭头 绿色
    [SerializeField]
    Texture[] tex_Arrows_Red;//8种方向箭头 红色


    /// <summary>
    /// Turns an operation into an array position, for example Go_Left gives tex_Arrows[3]. An array
    /// with fewer than six elements throws for the higher cases.
    /// </summary>
    public Texture GetTex(int operation)
    {
        switch (operation)
        {
            case (int)AllEnum.GameMoveType.Go_Straight_Color1: return tex_Arrows[0];
            case (int)AllEnum.GameMoveType.Go_Straight_Color2: return tex_Arrows[1];
            case (int)AllEnum.GameMoveType.Go_Straight_Color3: return tex_Arrows[2];
            case (int)AllEnum.GameMoveType.Go_Left: return tex_Arrows[3];
            case (int)AllEnum.GameMoveType.Go_Right: return tex_Arrows[4];
            case (int)AllEnum.GameMoveType.Go_PickUp: return tex_Arrows[5];
            // Any code outside the six mapped moves returns null, so callers get no texture rather
            // than an exception.
            default: return null;

        }
    }
    /// <summary>
    /// 或去绿色箭头纹理
    /// </summary>
    public Texture GetGreenTex(int operation)
    {
        // Uses the same operation-to-index mapping as GetTex, but reads the green array.
        switch (operation)
        {
            case (int)AllEnum.GameMoveType.Go_Straight_Color1: return tex_Arrows_Green[0];
            case (int)AllEnum.GameMoveType.Go_Straight_Color2: return tex_Arrows_Green[1];
            case (int)AllEnum.GameMoveType.Go_Straight_Color3: return tex_Arrows_Green[2];
            case (int)AllEnum.GameMoveType.Go_Left: return tex_Arrows_Green[3];
            case (int)AllEnum.GameMoveType.Go_Right: return tex_Arrows_Green[4];
            case (int)AllEnum.GameMoveType.Go_PickUp: return tex_Arrows_Green[5];
            default: return null;

        }
    }
    /// <summary>
    /// 或取红色箭头纹理
    /// </summary>
    public Texture GetRedTex(int operation)
    {
        // Uses the same operation-to-index mapping as GetTex, but reads the red array.
        switch (operation)
        {
            case (int)AllEnum.GameMoveType.Go_Straight_Color1: return tex_Arrows_Red[0];
            case (int)AllEnum.GameMoveType.Go_Straight_Color2: return tex_Arrows_Red[1];
            case (int)AllEnum.GameMoveType.Go_Straight_Color3: return tex_Arrows_Red[2];
            case (int)AllEnum.GameMoveType.Go_Left: return tex_Arrows_Red[3];
            case (int)AllEnum.GameMoveType.Go_Right: return tex_Arrows_Red[4];
            case (int)AllEnum.GameMoveType.Go_PickUp: return tex_Arrows_Red[5];
            default: return null;

        }
    }
}
