/*
 * Drives the game through its menus with simulated clicks and waits to check the store,
 * leaderboards, Facebook sharing and interstitials. Each test starts from a new save built by
 * TestWorld, reads labels, textures and colliders of on-screen objects, and checks both the live
 * progress and the saved preferences string. Store reaches the open store from a started garage
 * without resetting progress, so a test can restart the scene and reopen the store. Billing and
 * Facebook results are raised by reflection on the managers' private static event fields, so paid
 * outcomes happen only when a test raises them.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[Collection("World")]
public class StoreTests
{
	const string IapButton = "IAPButton";
	const string LeaderboardsButton = "Leaderboards";

	// Past the tutorial, Play opens the globe and the main panel with the store button.
	static void OpenStore()
	{
		TestWorld.Garage();
		GameManager.Progress.FirstPlay = false;
		Store();
	}

	static void Store()
	{
		Player.Wait(0.5f);
		Player.Click("Play");
		Player.Wait(3);
		Assert.NotNull(Player.Find("Brazil"));
		Player.Click(IapButton);
		Player.Wait(1);
		Assert.True(Player.Find("IAP").activeSelf);
	}

	static Texture Tex(string name)
	{
		return Player.Find(name).GetComponent<UITexture>().mainTexture;
	}

	// The billing results come back through the manager's events; only a test answers paid.
	static void Raise(string evt, params object[] args)
	{
		Raise(typeof(GoogleIABManager), evt, args);
	}

	static void Raise(Type manager, string evt, params object[] args)
	{
		// Reads the delegate field behind the event, because an event cannot be invoked from
		// outside its class. A missing field throws here.
		FieldInfo f = manager.GetField(evt, BindingFlags.NonPublic | BindingFlags.Static);
		Delegate d = (Delegate)f.GetValue(null);
		// A null delegate means nothing is subscribed, and then nothing is raised.
		if (d != null)
			d.DynamicInvoke(args);
	}

	[Fact]
	public void RecordTimesGoToLeaderboardsAtGarageStart()
	{
		TestWorld.Garage();
		GameManager.Progress.Levels[1].TrackProps["Brazil_Track2"][0].RecordTime = 83.4567f;
		DataManager.Save();
		string start = TestWorld.Output(() => { Player.Start("[1]Garage"); Player.Wait(2); });
		// The submitted score is the time times 1000 with the fraction dropped: 83.4567 gives
		// 83456, not 83457.
		Assert.Contains("YOUR_LEADERBOARD_ID_2 score 83456,", start);
		// A track with no record time sends no score.
		Assert.DoesNotContain("YOUR_LEADERBOARD_ID_1 ", start);
		string shown = TestWorld.Output(() => Player.Click(LeaderboardsButton));
		Assert.Contains("leaderboards", shown);
		Assert.Contains("YOUR_LEADERBOARD_ID_2 ", shown);
	}

	[Fact]
	public void StoreSellsCoinsTriesCrystalsAndRewardsSharing()
	{
		OpenStore();
		Assert.Null(Player.Find("Brazil"));
		Assert.Equal("500", TestWorld.Text("CoinValue-0"));
		Assert.Equal("5", TestWorld.Text("CoinPack-0/Price"));

		// The first click only marks the pack, so its price reads OK. The second click buys it.
		Player.Click("CoinPack-0");
		Assert.Equal("OK", TestWorld.Text("CoinPack-0/Price"));
		Assert.Equal("palomita", Tex("CoinPack-0/Icon").name);
		Player.Click("CoinPack-0");
		// The purchase costs 5 gems and adds 500 coins.
		Assert.Equal(15, GameManager.Progress.Gems);
		Assert.Equal(1500, GameManager.Progress.Money);
		Assert.Equal("gris", Tex("CoinPack-2").name);
		Assert.False(Player.Find("CoinPack-2").GetComponent<BoxCollider>().enabled);
		Assert.True(Player.Find("CoinPack-1").GetComponent<BoxCollider>().enabled);
		// The purchase is written to the "TW" preference at once, not just held in memory.
		Assert.Contains("<Money>1500</Money>", PlayerPrefs.GetString("TW"));

		Player.Click("CrystalsTab");
		Assert.Null(Player.Find("CoinPack-0"));
		Assert.Equal("$0.99", TestWorld.Text("CrystalPack-0/Price"));
		Player.Click("CrystalPack-0");
		// The pack is confirmed, but no billing success is raised, so the purchase fails and the
		// gems stay at 15.
		Player.Click("CrystalPack-0");
		Assert.Equal("[FF0000]Could not complete your purchase", TestWorld.Text("Messages"));
		Assert.Equal(15, GameManager.Progress.Gems);

		string post = TestWorld.Output(() => Player.Click("Facebook"));
		Assert.Contains("Facebook: stream.publish posted", post);
		// Sharing adds 300 coins, and the Facebook button is no longer offered.
		Assert.Equal(1800, GameManager.Progress.Money);
		Assert.Null(Player.Find("Facebook"));
		Assert.Contains("<Money>1800</Money>", PlayerPrefs.GetString("TW"));

		Player.Click("CrystalPack-1");
		Assert.Equal("OK", TestWorld.Text("CrystalPack-1/Price"));
		Player.Click("CloseIAP");
		Assert.Null(Player.Find("Messages"));
		Player.Wait(3);
		Assert.NotNull(Player.Find("Brazil"));
		Player.Click(IapButton);
		// After the store is closed and reopened, the marked pack shows its price again instead of
		// OK.
		Assert.Equal("$1.99", TestWorld.Text("CrystalPack-1/Price"));
	}

	[Fact]
	public void PaidPurchaseAddsCrystalsOnce()
	{
		OpenStore();
		Player.Click("CrystalsTab");
		Player.Click("CrystalPack-1");
		Player.Click("CrystalPack-1");
		Raise("purchaseSucceededEvent");
		Assert.Equal(70, GameManager.Progress.Gems);
		Assert.Equal("[00FF00]You have successfully added 50 crystals", TestWorld.Text("Messages"));
		// A second success event finds no pending purchase and adds no crystals. 50 were added
		// only once, giving 70.
		Raise("purchaseSucceededEvent");
		Assert.Equal(70, GameManager.Progress.Gems);
		Assert.Contains("<Gems>70</Gems>", PlayerPrefs.GetString("TW"));
	}

	[Fact]
	public void ItemAlreadyOwnedLeavesTheMessage()
	{
		OpenStore();
		Player.Click("CrystalsTab");
		Assert.Equal("", TestWorld.Text("Messages"));
		Raise("purchaseFailedEvent", "Item Already Owned");
		// Unlike a plain failure, this reason writes no message.
		Assert.Equal("", TestWorld.Text("Messages"));
	}

	[Fact]
	public void SecondShareWithinADayIsNotOffered()
	{
		OpenStore();
		Player.Click("Facebook");
		Player.Start("[1]Garage");
		// Store is used instead of OpenStore so the share made before the restart is kept.
		Store();
		Assert.Null(Player.Find("Facebook"));
		Assert.Equal(1300, GameManager.Progress.Money);
		// Moving the last share back 86400 seconds (one day) brings the button back after one
		// frame.
		GameManager.Progress.LastTimeFacebook -= 86400;
		Player.Frame();
		Assert.NotNull(Player.Find("Facebook"));
	}

	[Fact]
	public void OneInterstitialAfterACountryIsPicked()
	{
		TestWorld.Garage();
		GameManager.Progress.FirstPlay = false;
		GameManager.Progress.Levels[1].LevelUnlock = true;
		DataManager.Save();
		string before = TestWorld.Output(() => { Player.Start("[1]Garage"); Player.Wait(0.5f); Player.Click("Play"); Player.Wait(3.5f); });
		Assert.DoesNotContain("interstitial shown", before);
		string after = TestWorld.Output(() => { Player.Tap("Brazil"); Player.Wait(5); });
		// Splitting on the phrase gives one more piece than its occurrences, so this asserts
		// exactly one interstitial.
		Assert.Equal(1, after.Split("interstitial shown").Length - 1);
	}

	// A played save set to a Race on Brazil_Track1, raced to the finish screen.
	[Fact]
	public void SharingTheResultAddsFifteenPercentOfTheRaceCoins()
	{
		TestWorld.Fresh();
		Player.Start("[0]Intro");
		GameProgress p = GameManager.Progress;
		p.FirstPlay = false;
		p.RaceMode = RaceModes.Race;
		p.Country = "Brazil";
		DataManager.Save();
		Player.Start("Brazil_Track1");
		// Waits at most 40 times 10 seconds for the finish screen's Share button.
		for (int i = 0; i < 40 && Player.Find("Share") == null; i++)
			Player.Wait(10);
		Player.Wait(20);
		int coins = int.Parse(TestWorld.Text("CoinsCount"));
		p = GameManager.Progress;
		int money = p.Money;
		string post = TestWorld.Output(() => Player.Click("Share"));
		Assert.Contains("posted: Hey, I just completed Track1 of Brazil in Race Mode. I finished in " + p.LastTrackPlace + " place and made the time ", post);
		Assert.False(Player.Find("Share").GetComponent<BoxCollider>().enabled);
		Assert.Equal("Success", TestWorld.Text("ShareText"));
		// The bonus is 15% of the race coins, rounded: 200 coins give 30.
		int extra = Mathf.RoundToInt(coins * 0.15f);
		Assert.Equal(money + extra, p.Money);
		Assert.Contains("<Money>" + p.Money + "</Money>", PlayerPrefs.GetString("TW"));
		// Gives the shown count time to reach the new total. With a 30-coin bonus this waits 4
		// seconds.
		Player.Wait(extra / 10f + 1);
		Assert.Equal(coins + extra + "", TestWorld.Text("CoinsCount"));
		// A dialog that reports failure turns the share text to Error.
		Raise(typeof(FacebookManager), "dialogCompletedEvent", false);
		Assert.Equal("Error", TestWorld.Text("ShareText"));
	}
}
