/*
 * Loads the scene with build index newScene when NGUI sends OnClick.
 */
using UnityEngine;

[AddComponentMenu("WELROFEN/NGUI/Simple Change Scene")]
public class LC_SimpleChangeScene : MonoBehaviour
{
	public int newScene;
	
	void OnClick(){
		Application.LoadLevel(newScene);
	}
}
