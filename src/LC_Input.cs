/*
 * Turns a quick single-finger drag into one of four swipe directions, reading touch 0. The start
 * position, start time and swipe flag are static, so every caller shares one gesture state. A
 * direction is returned only on the frame the touch ends, and only if the touch lasted under
 * maxSwipeTime seconds and travelled more than minSwipeDist pixels. Every other frame returns
 * None. PCSwipe applies the same test to the left mouse button.
 */
using UnityEngine;


public class LC_Input {
	static Vector2 startPosition; 
	static float startTime; 
	static bool isSwipe;
	
	public enum SwipeGesture {None,Left,Right,Up,Down}
	
	/// <summary>
	/// Thresholds are in screen pixels and seconds.
	/// </summary>
	static float minSwipeDist = 50;
	static float maxSwipeTime = 0.5f;
	
	// returns one of the above enum values when a cardinal swipe happens 
	public static SwipeGesture getSwipe() {
		return MobileSwipe();
	}
	
	static SwipeGesture MobileSwipe(){	
		SwipeGesture swipe = SwipeGesture.None;
		
		if(Input.touchCount > 0){
			switch (Input.GetTouch(0).phase){
				case TouchPhase.Began:
					startPosition = Input.GetTouch(0).position;
					startTime = Time.time;
					isSwipe = true;
					break;
				// Clearing isSwipe means an Ended phase that follows a cancelled touch reports no
				// swipe.
				case TouchPhase.Canceled:
					startPosition = Vector2.zero;
					startTime = 0;
					isSwipe = false;
					break;
				case TouchPhase.Ended:
					float gestureTime = Time.time - startTime;
					float gestureDist = (Input.GetTouch(0).position - startPosition).magnitude;
						
					if (isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist){
						Vector2 direction = Input.GetTouch(0).position - startPosition;
						Vector2 swipeType = Vector2.zero;
		
						// The dominant axis decides the direction, and ties count as vertical. A
						// move of (80, -30) is Right, and (-60, 60) is Up.
						if(Mathf.Abs(direction.x) > Mathf.Abs(direction.y)){
							// the swipe is horizontal:
							swipeType = Vector2.right * Mathf.Sign(direction.x);
						} 
						else {
							// the swipe is vertical:
							swipeType = Vector2.up * Mathf.Sign(direction.y);
						}
		
						// swipeType has just one non-zero component, so at most one of these two
						// blocks sets swipe.
						if(swipeType.x != 0.0f){
							if(swipeType.x < 0.0f) swipe = SwipeGesture.Left;
							else swipe = SwipeGesture.Right;
						}
		
						if(swipeType.y != 0.0f){
							if(swipeType.y < 0.0f) swipe = SwipeGesture.Down;
							else swipe = SwipeGesture.Up;
						}			
					}
					break;
			}			
		}
		
		return swipe;
	}
	
	static SwipeGesture PCSwipe(){
		SwipeGesture swipe = SwipeGesture.None;
		
		if(Input.GetMouseButtonDown(0)) {
			startPosition = Input.mousePosition;
			startTime = Time.time;
			isSwipe = true;
		} 
		else if (Input.GetMouseButtonUp(0)) {			
			float gestureTime = Time.time - startTime;
			float gestureDist = ((Vector2)Input.mousePosition - startPosition).magnitude;
				
			if (isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist){
				Vector2 direction = (Vector2)Input.mousePosition - startPosition;
				Vector2 swipeType = Vector2.zero;

				if(Mathf.Abs(direction.x) > Mathf.Abs(direction.y)){
					// the swipe is horizontal:
					swipeType = Vector2.right * Mathf.Sign(direction.x);
				} 
				else {
					// the swipe is vertical:
					swipeType = Vector2.up * Mathf.Sign(direction.y);
				}

				if(swipeType.x != 0.0f){
					if(swipeType.x < 0.0f) swipe = SwipeGesture.Left;
					else swipe = SwipeGesture.Right;
				}

				if(swipeType.y != 0.0f){
					if(swipeType.y < 0.0f) swipe = SwipeGesture.Down;
					else swipe = SwipeGesture.Up;
				}
			}
		}
		
		return swipe;
	}
}
