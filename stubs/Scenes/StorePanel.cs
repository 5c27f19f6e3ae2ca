// Scene set-up of the garage's store panel: the objects and inspector values IAPManager reaches.
using System.Collections.Generic;
using UnityEngine;

public static class StorePanel {
	
	// Builds the panel "IAP" under parent, inactive, and returns it.
	public static GameObject Build(GameObject parent) {
		GameObject panel = SceneSetup.Child(parent, "IAP");
		panel.AddComponent<Animation>();
		IAPManager iap = panel.AddComponent<IAPManager>();
		iap.textures.gris = SceneSetup.Tex("gris");
		iap.textures.red = SceneSetup.Tex("red");
		iap.textures.palomita = SceneSetup.Tex("palomita");
		iap.textures.crystal = SceneSetup.Tex("crystal");
		
		iap.tabs.coins = SceneSetup.Button(panel, "CoinsTab", iap.textures.red);
		iap.tabs.crystals = SceneSetup.Button(panel, "CrystalsTab", iap.textures.red);
		iap.panels.coins = SceneSetup.Child(panel, "CoinPacks");
		iap.panels.crystals = SceneSetup.Child(panel, "CrystalPacks");
		
		int[] coinValues = {500, 1200, 2500};
		int[] coinPrices = {5, 10, 20};
		iap.coins = new List<IAPManager.CoinPack>();
		for (int i = 0; i < coinValues.Length; i++) {
			IAPManager.CoinPack c = new IAPManager.CoinPack();
			c.value = coinValues[i];
			c.price = coinPrices[i];
			c.button = Pack(iap.panels.coins, "CoinPack-" + i, iap.textures, iap.textures.crystal);
			c.priceLabel = c.button.transform.Find("Price").GetComponent<UILabel>();
			c.valueLabel = SceneSetup.Label(iap.panels.coins, "CoinValue-" + i, string.Empty);
			iap.coins.Add(c);
		}
		
		int[] crystalValues = {20, 50, 120};
		float[] crystalPrices = {0.99f, 1.99f, 3.99f};
		iap.crystals = new List<IAPManager.CrystalPack>();
		for (int i = 0; i < crystalValues.Length; i++) {
			IAPManager.CrystalPack c = new IAPManager.CrystalPack();
			c.value = crystalValues[i];
			c.price = crystalPrices[i];
			c.sku = "crystals_" + crystalValues[i];
			c.button = Pack(iap.panels.crystals, "CrystalPack-" + i, iap.textures, iap.textures.palomita);
			c.button.transform.Find("Icon").gameObject.SetActive(false);
			c.priceLabel = c.button.transform.Find("Price").GetComponent<UILabel>();
			c.valueLabel = SceneSetup.Label(iap.panels.crystals, "CrystalValue-" + i, string.Empty);
			iap.crystals.Add(c);
		}
		
		iap.facebookButton = SceneSetup.Button(panel, "Facebook", SceneSetup.Tex("facebook"));
		iap.messages = SceneSetup.Label(panel, "Messages", string.Empty);
		SceneSetup.Button(panel, "CloseIAP", SceneSetup.Tex("close"));
		
		panel.SetActive(false);
		return panel;
	}
	
	// A pack button: the price label first, then the icon.
	static GameObject Pack(GameObject parent, string name, IAPManager.TextureSet textures, Texture icon) {
		GameObject button = SceneSetup.Button(parent, name, textures.red);
		SceneSetup.Label(button, "Price", string.Empty);
		SceneSetup.Child(button, "Icon").AddComponent<UITexture>().mainTexture = icon;
		return button;
	}
}
