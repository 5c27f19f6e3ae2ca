/*
 * Clicking this object builds a message about the player's last race for the current mode and
 * opens a Facebook share dialog. The dialog's completion event is handled only while the object is
 * enabled. Success rewards the player and saves; failure shows an error and allows another try.
 * FloatToTime turns a seconds value into the time text used in the message.
 */
using UnityEngine;
using System.Collections.Generic;

public class FacebookShare : MonoBehaviour {
	
	private UILabel label;
	// Use this for initialization
	void Start () {
		label = GetComponentInChildren<UILabel>();
		UIEventListener.Get(gameObject).onClick += Share;
	}
	
	/// <summary>
	/// Subscribed in OnEnable and removed in OnDisable, so a disabled object gets no dialog results
	/// and enabling again does not add a second handler.
	/// </summary>
	void OnEnable() {
		FacebookManager.dialogCompletedEvent += FacebookShareStatus;
	}
	
	void OnDisable() {
		FacebookManager.dialogCompletedEvent -= FacebookShareStatus;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void Share(GameObject button) {
		// The button stays unclickable until the dialog reports back and is re-enabled only on
		// failure, so a successful share cannot be repeated from this object.
		button.collider.enabled = false;
		
		string description = string.Empty;
		
		// A mode not listed below leaves the description empty, and the dialog still opens with
		// it.
		switch (GameManager.Progress.RaceMode)
		{
			case RaceModes.Race:
				description = "Hey, I just completed " + GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId].Name + " of " + GameManager.Progress.Country + " in Race Mode. I finished in " + 
				GameManager.Progress.LastTrackPlace +" place and made the time "+ FloatToTime(GameManager.Progress.LastTrackTime,"00:00:000") +". Can you beat me?";
				break;
			case RaceModes.Obstacles:
				description = "Hey, I just completed " + GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId].Name + " of " + GameManager.Progress.Country + " in Time Mode and made the time "+ FloatToTime(GameManager.Progress.LastTrackTime,"00:00:000") +". Can you beat me?";
				break;
			case RaceModes.Coins:
				description = "Hey, I just completed " + GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId].Name + " of " + GameManager.Progress.Country + " in Coins Mode and collected "+ GameManager.Progress.CollectedCoins +" coins. Can you beat me?";
				break;
			case RaceModes.OneVsOne:
				description = "Hey, I just completed " + GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId].Name + " of " + GameManager.Progress.Country + " in 1 vs 1 Mode and beat the opponnets car. Can you beat me?";
				break;
		}
		
		Dictionary<string, string> parameters = new Dictionary<string, string>{
			{ "link","https://play.google.com/store/apps/details?id=YOUR_APP_ID"},
			{ "name","Turbo Wheels"},
			{ "picture","http://www.studio.example/turbowheels/icon256.png"},
			{ "caption","Get it for FREE!"},
			{ "description",description}
		};
		FacebookAndroid.showDialog("stream.publish", parameters);
	}
	
	//Facebook callbacks
	private void FacebookShareStatus(bool flag) {
		if(flag) {
			// DontRequireReceiver keeps SendMessage from logging an error when the object tagged
			// EPM has no AddExtraCoins method.
			GameObject.FindWithTag("EPM").SendMessage("AddExtraCoins", 0.15f, SendMessageOptions.DontRequireReceiver);
			label.text = "Success";
			DataManager.Save();
		} else {
			label.text = "Error";
			gameObject.collider.enabled = true;
		}
	}
	
	/// <summary>
	/// Picks the layout by format string and splits seconds with Floor and modulo; for "00:00:000",
	/// 75.5 gives Floor(75.5/60)=1, 75 % 60 = 15 and 75500 % 1000 = 500, so "01:15:500". An unknown
	/// format returns "error".
	/// </summary>
	public string FloatToTime(float toConvert, string format)
	{
    	switch(format)
    	{
        	case "00.0":
            	// Seconds wrap at 60 with no minutes field, so 75.5 shows as "15:5".
            	return string.Format("{0:00}:{1:0}",Mathf.Floor(toConvert) % 60, Mathf.Floor((toConvert * 10) % 10));
        	case "#0.0":
            	return string.Format("{0:#0}:{1:0}",Mathf.Floor(toConvert) % 60, Mathf.Floor((toConvert * 10) % 10));
        	case "00.00":
            	return string.Format("{0:00}:{1:00}",Mathf.Floor(toConvert) % 60, Mathf.Floor((toConvert * 100) % 100));
        	case "00.000":
            	return string.Format("{0:00}:{1:000}",Mathf.Floor(toConvert) % 60, Mathf.Floor((toConvert * 1000) % 1000));
        	case "#00.000":
            	return string.Format("{0:#00}:{1:000}", Mathf.Floor(toConvert) % 60, Mathf.Floor((toConvert * 1000) % 1000));
        	case "#0:00":
            	return string.Format("{0:#0}:{1:00}",Mathf.Floor(toConvert / 60), Mathf.Floor(toConvert) % 60);
			case "#00:00":
            	return string.Format("{0:#00}:{1:00}",Mathf.Floor(toConvert / 60), Mathf.Floor(toConvert) % 60);
        	case "0:00.0":
            	return string.Format("{0:0}:{1:00}.{2:0}",Mathf.Floor(toConvert / 60), Mathf.Floor(toConvert) % 60, Mathf.Floor((toConvert * 10) % 10));
        	case "#0:00.0":
            	return string.Format("{0:#0}:{1:00}.{2:0}",Mathf.Floor(toConvert / 60), Mathf.Floor(toConvert) % 60, Mathf.Floor((toConvert * 10) % 10));
        	case "0:00.00":
            	return string.Format("{0:0}:{1:00}.{2:00}",Mathf.Floor(toConvert / 60), Mathf.Floor(toConvert) % 60, Mathf.Floor((toConvert * 100) % 100));
        	case "#0:00.00":
            	return string.Format("{0:#0}:{1:00}.{2:00}",Mathf.Floor(toConvert / 60), Mathf.Floor(toConvert) % 60, Mathf.Floor((toConvert * 100) % 100));
        	case "0:00.000":
            	return string.Format("{0:0}:{1:00}.{2:000}",Mathf.Floor(toConvert / 60), Mathf.Floor(toConvert) % 60, Mathf.Floor((toConvert * 1000) % 1000));
        	case "00:00:000":
            	return string.Format("{0:00}:{1:00}:{2:000}",Mathf.Floor(toConvert / 60), Mathf.Floor(toConvert) % 60, Mathf.Floor((toConvert * 1000) % 1000));
        	case "#0:00.000":
            	return string.Format("{0:#0}:{1:00}.{2:000}",Mathf.Floor(toConvert / 60), Mathf.Floor(toConvert) % 60, Mathf.Floor((toConvert * 1000) % 1000));    
        	default:
            	return "error";
    	}
	}
}
