/*
 * Counts GameManager.Progress.TimeLimit down each frame and fills the sprite with the remaining
 * share, so 15 of 30 seconds gives 0.5. At zero it turns the icon red and sends TimeRaceOver once.
 */
using UnityEngine;

public class TimeLoader : MonoBehaviour {
	
	public UITexture icon;
	private UISprite sprite;
	private bool isEnded;
	private float timeLimit;
	
	
	// Use this for initialization
	void Start () {
		sprite = GetComponent<UISprite>();
		sprite.fillAmount = 0;
		timeLimit = GameManager.Progress.TimeLimit;
	}
	
	// Update is called once per frame
	void Update () {
		GameManager.Progress.TimeLimit -= Time.deltaTime;
		
		sprite.fillAmount = GameManager.Progress.TimeLimit/timeLimit;
		
		
		if(sprite.fillAmount <= 0 && !isEnded) {
			isEnded = true;
			icon.color = Color.red;
			GameObject.FindWithTag("EPM").SendMessage("TimeRaceOver", SendMessageOptions.DontRequireReceiver);
		}
	}
}
