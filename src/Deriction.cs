/*
 * Static position offsets and Euler rotations, one pair per facing, plus one position for going
 * upstairs.
 */
using UnityEngine;

public class Deriction  {
 
    public static Vector3 V3_Pos_Ahead = new Vector3(-0.031f,-0.126f,0.048f);
    public static Vector3 V3_Pos_Back = new Vector3(0.01f,-0.089f,0.1f);
    public static Vector3 V3_Pos_Left = new Vector3(-0.051f,-0.126f,0.118f);
    public static Vector3 V3_Pos_Right = new Vector3(0.025f,-0.1f,0.055f);
    public static Vector3 V3_Pos_GoUpstaris = new Vector3(0.025f, -0.1f, 0.11f);

    /// <summary>
    /// Rotations are Euler angles in degrees with only Y set. These are public static fields, not
    /// readonly, so any code can change them for every reader.
    /// </summary>
    public static Vector3 V3_Rot_Ahead = new Vector3(0, 0, 0);
    public static Vector3 V3_Rot_Back = new Vector3(0, 180, 0);
    public static Vector3 V3_Rot_Left = new Vector3(0, 99, 0);
    public static Vector3 V3_Rot_Right = new Vector3(0, -90, 0);
}
