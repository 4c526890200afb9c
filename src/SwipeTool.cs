/*
 * Turns mouse or first-touch input into flags that last one frame. Tap is set on a press. One of
 * four swipe directions is set once the drag passes 125 pixels from its start point. Every flag is
 * cleared at the top of each Update, so readers must check them in the same frame.
 */
using UnityEngine;

public class SwipeTool : MonoBehaviour {

	public bool Tap { get { return tap; } }
	public Vector2 SwipeDelta { get { return swipeDelta; } }
	public bool SwipeLeft { get { return swipeLeft; } }
	public bool SwipeRight { get { return swipeRight; } }
	public bool SwipeUp { get { return swipeUp; } }
	public bool SwipeDown { get { return swipeDown; } }

	private bool tap;
	private bool swipeLeft;
	private bool swipeRight;
	private bool swipeUp;
	private bool swipeDown;

	private bool isDragging;

	private Vector2 startTouch;
	private Vector2 swipeDelta;

	private void Update() {
		// Clears every flag before this frame's input is read.
		tap = swipeLeft = swipeRight = swipeUp = swipeDown = false;
		//check for input
		if( Input.GetMouseButtonDown( 0 ) ) {
			tap = true;
			isDragging = true;
			startTouch = Input.mousePosition;
		} else if( Input.GetMouseButtonUp( 0 ) ) {
			isDragging = false;
			Reset();
		}

		// Touch is handled after the mouse, so when both begin in one frame the touch start point
		// wins.
		if( Input.touches.Length > 0 ) {
			if( Input.touches[ 0 ].phase == TouchPhase.Began ) {
				tap = true;
				isDragging = true;
				startTouch = Input.touches[ 0 ].position;
			} else if( Input.touches[ 0 ].phase == TouchPhase.Ended || Input.touches[ 0 ].phase == TouchPhase.Canceled ) {
				isDragging = false;
				Reset();
			}
		}
		//calculate distance
		swipeDelta = Vector2.zero;
		// While dragging, the first touch takes priority over the mouse for the current position.
		if( isDragging ) {
			if( Input.touches.Length > 0 ) {
				swipeDelta = Input.touches[ 0 ].position - startTouch;
			} else if( Input.GetMouseButton( 0 ) ) {
				swipeDelta = (Vector2) Input.mousePosition - startTouch;
			}
		}

		//detect swipe after 125 pixels 
		if( swipeDelta.magnitude > 125 ) {
			//which direction
			float x = swipeDelta.x;
			float y = swipeDelta.y;
			// The larger axis decides the direction. A drag of (-150, 80) is about 170 long, above
			// 125, and its |x| is larger, so it counts as a left swipe. Equal axes count as
			// vertical.
			if( Mathf.Abs( x ) > Mathf.Abs( y ) ) {
				//left or right
				if( x < 0 ) {
					swipeLeft = true;
				} else {
					swipeRight = true;
				}
			} else {
				//up or down
				if( y < 0 ) {
					swipeDown = true;
				} else {
					swipeUp = true;
				}
			}
			// Clears the start point and ends the drag, so one press gives at most one swipe.
			Reset();
		}
	}

	private void Reset() {
		startTouch = swipeDelta = Vector2.zero;
		isDragging = false;
	}
}
