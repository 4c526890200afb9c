/*
 * Static flags that the jump state behaviours read and clear on exit to pick a follow-up state.
 */
using UnityEngine;

public class GameCharacterAnimStateMachine {
	public static bool bool_IsJumpRightGoUpstaris = false;
	public static bool bool_IsJumpRightGoStraight = false;
	public static bool bool_IsJumpLeftGoUpstaris = false;
	public static bool bool_IsJumpLeftGoStraight = false;
}
