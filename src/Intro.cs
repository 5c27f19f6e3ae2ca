/*
 * Splash scene: keeps the screen awake, reads device properties, sets quality level 1 for screens
 * at least 1280 pixels wide and 0 otherwise. After timeShowingIntro seconds it clears the saved
 * country, saves and loads nextScene.
 */
using UnityEngine;
using System.Collections;

public class Intro : MonoBehaviour {
	
	public string nextScene;
	
	private string[] names;
	
	public int timeShowingIntro = 5;
	
	int processorCount = 1;
	/// <summary>
	/// These defaults remain if SystemInfo throws.
	/// </summary>
	float systemMemorySize = 256;

	void Awake () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		try {
			processorCount = SystemInfo.processorCount;
			systemMemorySize = SystemInfo.systemMemorySize;
		} catch(System.Exception) {
			Debug.LogWarning("Can't obtain devices props");
		}
		
		try {
			if(Screen.width >= 1280) {
				QualitySettings.SetQualityLevel(1,true);
			} else {
				QualitySettings.SetQualityLevel(0,true);
			}
		} catch(System.Exception) {
			Debug.LogWarning("Can't set quality settings");
		}
	}
	
	// Use this for initialization
	void Start () {
		StartCoroutine(ShowNextScene());
	}
	
	IEnumerator ShowNextScene () {
		yield return new WaitForSeconds(timeShowingIntro);
		// With an empty nextScene the intro stays on screen and only a warning is logged.
		if(!string.IsNullOrEmpty(nextScene)) {
			GameManager.Progress.Country = string.Empty;
			DataManager.Save();
			Application.LoadLevel(nextScene);
		}
		else {
			Debug.LogWarning("Don't have write Scene name to load.");
		}
	}
}
