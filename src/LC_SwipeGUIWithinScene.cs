using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("WELROFEN/NGUI/Swipe GUI Within Scene")]
public class LC_SwipeGUIWithinScene : MonoBehaviour {

	public List<GameObject> screenContainers;
	public bool swipeToNewScene;
	public int newScene;

	UIPanel rootPanel;
	float offset;
	int pageNumber;
	
	// Use this for initialization
	void Start () {
		rootPanel = GameObject.Find("UI Root").GetComponent<UIPanel>();

		offset = 0;

		for (int i = 0; i < screenContainers.Count; i ++){
			UIWidget widget = screenContainers[i].GetComponent<UIWidget>();
			// Containers are unanchored and sized to the root panel so that offset alone places
			// them.
			widget.SetDimensions((int)rootPanel.width, (int)rootPanel.height);
			widget.leftAnchor.target = null;
			widget.rightAnchor.target = null;
		}
	}
	
	// Update is called once per frame
	void Update () {

		LC_Input.SwipeGesture swipe = LC_Input.getSwipe();
		//If we swipe right to left we move to the next scene..that is if there is another scene after this one.
 	 	if(swipe == LC_Input.SwipeGesture.Left) {
	 		// Swiping left on the last page stays put unless swipeToNewScene is set.
	 		if (pageNumber < screenContainers.Count - 1){
		 		//Change the scene
		 		pageNumber ++;
		 		offset = -rootPanel.width * pageNumber;
			} else if(swipeToNewScene) {
				Application.LoadLevel(newScene);
				// SavePref also calls LoadLevel to scene 1 or 2, and that load is the one expected
				// to win over newScene.
				LC_SkipScene.SavePref( this.gameObject );
			}
	 	} 
		//if we swipe left to right we move to the last scene...that is if there is a last scene
		else if(swipe == LC_Input.SwipeGesture.Right && pageNumber > 0) {
		 	//Change the scene
			pageNumber --;
			offset = -rootPanel.width * pageNumber;
	 	}
		
		for (int i = 0; i < screenContainers.Count; i ++) {
			float positionX = (offset) + (rootPanel.width * i);
			// Eases 20% toward the target each frame; e.g. page 2 at width 720 targets container 0
			// at -1440.
			screenContainers[i].transform.localPosition = Vector3.Lerp(screenContainers[i].transform.localPosition, new Vector3(positionX, 0, 0), 0.2f);
		}
	}
}
