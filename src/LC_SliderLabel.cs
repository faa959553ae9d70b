/*
 * Shows the current NGUI slider value as a whole number from 1 to 10 on this object's label.
 */
using UnityEngine;

[AddComponentMenu("WELROFEN/NGUI/Slider Label")]
public class LC_SliderLabel : MonoBehaviour {

	public void SetCurrentValue(){
		// Maps 0–1 onto 1–10, e.g. value 0.25 gives 3.25, shown as 3.
		if(UIProgressBar.current != null) 
			GetComponent<UILabel>().text = Mathf.Clamp(Mathf.RoundToInt(UIProgressBar.current.value * 9 + 1), 1 , 10).ToString();
	}
}
