using UnityEngine;

[AddComponentMenu("WELROFEN/NGUI/Skip Scene")]
public class LC_SkipScene : MonoBehaviour
{
	public string PlayerPrefName;
	/// <summary>
	/// Build indices chosen depending on whether a task save file exists.
	/// </summary>
	public int noSaveFileScene;
	public int saveFileScene;
	public UIButton button;
	
	/// <summary>
	/// The key is copied into a static so the static SavePref can be called from other classes
	/// without an instance.
	/// </summary>
	public static string staticPlayerPrefName;
	
	int savedPIN;
	
	void Awake(){
		// GetInt returns 0 for a missing key, so a first run reads 0 and stays on this scene.
		savedPIN = PlayerPrefs.GetInt(PlayerPrefName);
		staticPlayerPrefName = PlayerPrefName;
		
		
		//if its set to true then we want to load a scene based on if the save file exists
		if (savedPIN == 1){
			//if there is a file saved we'll load scene specified by saveFileScene
			if (TaskContainer.DoesSaveFileExists()){
				Application.LoadLevel(saveFileScene);
			} 
			//if there is no file saved we'll load scene specified by noSaveFileScene
			else
			{
				Application.LoadLevel(noSaveFileScene);
			}
		}
		
		if( button != null ) UIEventListener.Get(button.gameObject).onClick += SavePref;
	}
	
	public static void SavePref(GameObject go){
		int savedPIN = PlayerPrefs.GetInt(staticPlayerPrefName);
		// Both branches store 1, so the help is skipped on later runs; first run goes to scene 1,
		// later ones to scene 2.
		if(savedPIN  == 0){
			PlayerPrefs.SetInt(staticPlayerPrefName, 1);
			Application.LoadLevel(1);
		} else {
			PlayerPrefs.SetInt(staticPlayerPrefName, 1);
			Application.LoadLevel(2);
		}
	}
}
