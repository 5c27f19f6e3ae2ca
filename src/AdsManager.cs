/*
 * Once Levels[1] is unlocked, picks one of two ad networks at even odds and polls it every 0.1 s,
 * starting 1 s after start. Each poll moves one step: request the ad, check readiness, then show
 * it once. Polls do nothing while no country is set.
 */
using UnityEngine;

public class AdsManager : MonoBehaviour {
	bool adLaunched;
	bool adReady;
	bool adShowed;
	// Use this for initialization
	void Start () {

		if(!GameManager.Progress.Levels[1].LevelUnlock)
		{
			return;
		}
		if(Random.value>=0.5f)
		{
			InvokeRepeating("ShowAdMob",1f,0.1f);
		}else{
			InvokeRepeating("ShowChartBoost",1f,0.1f);
		}
	}

	void ShowAdMob()
	{
		if(adShowed)
			return;
		
		if(GameManager.Progress.Country != string.Empty)
		{
			if(!adLaunched)
			{
				AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
				adLaunched = true;
			}
			else if(!adReady)
			{
				// Readiness is rechecked on each poll until true, and the ad is shown on the
				// following poll.
				adReady = AdMobAndroid.isInterstitalReady();
			}
			else
			{
				AdMobAndroid.displayInterstital();
				// Stops the polling, and adShowed blocks any call still queued.
				CancelInvoke();
				adShowed = true;
			}
		}
	}

	void ShowChartBoost()
	{
		if(adShowed)
			return;
		if(GameManager.Progress.Country != string.Empty)
		{
			if(!adLaunched)
			{
				ChartboostAndroid.init("YOUR_CHARTBOOST_APP_ID","YOUR_CHARTBOOST_APP_SIGNATURE",true);
				ChartboostAndroid.cacheInterstitial("ItemStore");
				adLaunched = true;
			}
			else if(!adReady)
			{
				adReady = ChartboostAndroid.hasCachedInterstitial("ItemStore");
			}
			else
			{
				ChartboostAndroid.showInterstitial("ItemStore");
				CancelInvoke();
				adShowed = true;
			}
		}
	}
}
