/*
 * Slides a row's main widget left by the scroll view's width to reveal the context widget, and
 * slides it back on a right swipe. Pressing either widget polls LC_Input for a swipe. contextOpen
 * stops repeated swipes in the same direction from moving the widget further, and Update eases
 * main toward offset.
 */
using UnityEngine;

[AddComponentMenu("WELROFEN/NGUI/Swipe Context")]
public class LC_SwipeContext : MonoBehaviour {

	public UIWidget main;
	public UIWidget context;
	
	UIPanel parentPanel;
	float offset;
	bool contextOpen;
	
	// Use this for initialization
	void Start () { 
		offset = 0;
		// Both widgets take the width of the panel named "Scroll View", so a shift of one full
		// width hides main.
		parentPanel = GameObject.Find("Scroll View").GetComponent<UIPanel>();

		main.SetDimensions((int)parentPanel.width, main.height);
		context.SetDimensions((int)parentPanel.width, main.height);

		UIEventListener.Get(main.gameObject).onPress += OnPressDelegate;
		UIEventListener.Get(context.gameObject).onPress += OnPressDelegate;
	}
	
	// Update is called once per frame
	void Update () {
		main.transform.localPosition = Vector3.Lerp(main.transform.localPosition, new Vector3(offset, main.transform.localPosition.y, 0), 0.2f);
	}

 	void OnPressDelegate (GameObject go, bool isDown){
		// A direction comes back only if this runs on the frame the touch ends.
		LC_Input.SwipeGesture swipe = LC_Input.getSwipe();
	 	if(swipe == LC_Input.SwipeGesture.Left) {
	 		if (!contextOpen){
		 		contextOpen = true;
		 		offset = -parentPanel.width;
	 		}
	 	} 
		if(swipe == LC_Input.SwipeGesture.Right){
		 	if (contextOpen){
				contextOpen = false;
			 	offset = 0;
		 	}
	 	}
	}
}
