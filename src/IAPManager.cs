/*
 * Runs a shop screen with two tabs: coin packs paid for with crystals (Gems) and crystal packs
 * bought with real money through GoogleIAB, plus a Facebook share that gives 300 coins once per
 * interval. Buttons on either tab need two taps: the first marks that pack with "OK", the second
 * buys it. Opening the crystals tab starts billing. Crystal purchases are refused until the
 * billing and inventory callbacks have succeeded and set the iap flag. Each change to Money, Gems
 * or the share time is followed by DataManager.Save.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class IAPManager : MonoBehaviour {
	
	[Serializable]
	public class PanelSet {
		public GameObject coins;
		public GameObject crystals;
	}
	
	[Serializable]
	public class TabSet {
		public GameObject coins;
		public GameObject crystals;
	}
	
	[Serializable]
	public class TextureSet {
		/// <summary>
		/// gris marks coin packs that cost more crystals than the player has; palomita marks the
		/// pack awaiting its second tap, and crystal is the normal price icon.
		/// </summary>
		public Texture gris;
		public Texture red;
		public Texture palomita;
		public Texture crystal;
	}
	
	[Serializable]
	public class CoinPack {
		public int value;
		public int price;
		public GameObject button;
		public UILabel valueLabel;
		public UILabel priceLabel;
	}
	
	[Serializable]
	public class CrystalPack {
		public int value;
		public float price;
		public GameObject button;
		public UILabel valueLabel;
		public UILabel priceLabel;
		public string sku;
	}
	
	public List<CoinPack> coins;
	public List<CrystalPack> crystals;
	private bool isCrystals = false;
	public GameObject facebookButton;
	public UILabel messages;
	
	public PanelSet panels = new PanelSet();
	public TabSet tabs = new TabSet();
	public TextureSet textures = new TextureSet();
	
	/// <summary>
	/// Compared with epoch seconds in Update: a share at time T hides the button until T + 86400.
	/// </summary>
	public int facebookInterval = 86400;//86400 Un día
	
	/// <summary>
	/// Set only by InventorySuccess and cleared each time the crystals tab is opened; BuyCrystals
	/// ignores taps while it is false.
	/// </summary>
	private bool iap = false;
	/// <summary>
	/// Sku of the purchase in flight, matched in PurchaseSuccess to decide how many crystals to
	/// add.
	/// </summary>
	private string currentSku;
	
	// Use this for initialization
	void Start () {
		FacebookAndroid.init(true);
		UIEventListener.Get(facebookButton).onClick += FacebookShare;
		
		panels.coins.SetActive(true);
		panels.crystals.SetActive(false);
		
		// The selected tab sits at y 200 and the other at 175; SetTab swaps these.
		tabs.coins.transform.localPosition = new Vector3(tabs.coins.transform.localPosition.x,200,tabs.coins.transform.localPosition.z);
		tabs.crystals.transform.localPosition = new Vector3(tabs.crystals.transform.localPosition.x,175,tabs.crystals.transform.localPosition.z);
		
		UIEventListener.Get(tabs.coins).onClick += SetTab;
		UIEventListener.Get(tabs.crystals).onClick += SetTab;
	
		foreach (CoinPack c in coins) {
			c.valueLabel.text = c.value+"";
			c.priceLabel.text = c.price+"";
			UIEventListener.Get(c.button).onClick += BuyCoins;
			//Cambiar botones si no se tiene crystales para comprar.
			if(c.price > GameManager.Progress.Gems) {
				c.button.GetComponent<UITexture>().mainTexture = textures.gris;
				c.button.collider.enabled = false;
			}
		}
		
		foreach (CrystalPack c in crystals) {
			c.valueLabel.text = c.value+"";
			c.priceLabel.text = "$"+c.price;
			UIEventListener.Get(c.button).onClick += BuyCrystals;
		}
	}
	
	void OnEnable() {
		// Billing and share callbacks are attached only while the shop is enabled.
		GoogleIABManager.billingSupportedEvent += BillingOK;
		GoogleIABManager.billingNotSupportedEvent += BillingError;
		GoogleIABManager.queryInventorySucceededEvent += InventorySuccess;
		GoogleIABManager.queryInventoryFailedEvent += InventoryError;
		GoogleIABManager.purchaseSucceededEvent += PurchaseSuccess;
		GoogleIABManager.purchaseFailedEvent += PurchaseError;
		FacebookManager.dialogCompletedEvent += FacebookShareStatus;
	}
	
	void OnDisable() {
		GoogleIABManager.billingSupportedEvent -= BillingOK;
		GoogleIABManager.billingNotSupportedEvent -= BillingError;
		GoogleIABManager.queryInventorySucceededEvent -= InventorySuccess;
		GoogleIABManager.queryInventoryFailedEvent -= InventoryError;
		GoogleIABManager.purchaseSucceededEvent -= PurchaseSuccess;
		GoogleIABManager.purchaseFailedEvent -= PurchaseError;
		FacebookManager.dialogCompletedEvent -= FacebookShareStatus;
	}
	
	/// <summary>
	/// Restores the price label and icon on every button of the current tab, which clears any
	/// pending "OK"; the second UITexture found under each button is treated as its icon.
	/// </summary>
	private void Init() {
		//Set btns
		if(!isCrystals) {
			foreach (CoinPack c in coins) {
				c.button.GetComponentInChildren<UILabel>().text = c.price + "";
				c.button.GetAllComponentsInChildren<UITexture>()[1].mainTexture = textures.crystal;	
			}
		} else {
			foreach (CrystalPack c in crystals) {
				c.button.GetComponentInChildren<UILabel>().text = "$" + c.price;
				c.button.GetAllComponentsInChildren<UITexture>()[1].gameObject.SetActive(false);	
			}
		}
	}
	
	/// <summary>
	/// Init runs before isCrystals changes, so it resets the tab being left; tapping the tab
	/// already shown returns early.
	/// </summary>
	private void SetTab(GameObject button) {
		Init();
		//Cambiar tab de coins
		if(button.name.Contains("Coins")) {
			if(!isCrystals)
				return;
			isCrystals = false;
			tabs.coins.transform.localPosition = new Vector3(tabs.coins.transform.localPosition.x,200,tabs.coins.transform.localPosition.z);
			tabs.crystals.transform.localPosition = new Vector3(tabs.crystals.transform.localPosition.x,175,tabs.crystals.transform.localPosition.z);
			panels.coins.SetActive(true);
			panels.crystals.SetActive(false);
		}
		//Cambiar tab Crystales
		if(button.name.Contains("Crystals")) {
			
			if(isCrystals)
				return;
			// Each switch to crystals re-initializes billing and blocks purchases until BillingOK
			// and InventorySuccess run again.
			iap = false;
			//IAP
			string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
				
			GoogleIAB.init( key );
			isCrystals = true;
			tabs.coins.transform.localPosition = new Vector3(tabs.coins.transform.localPosition.x,175,tabs.coins.transform.localPosition.z);
			tabs.crystals.transform.localPosition = new Vector3(tabs.crystals.transform.localPosition.x,200,tabs.crystals.transform.localPosition.z);
			panels.coins.SetActive(false);
			panels.crystals.SetActive(true);
		}
	}
	
	private void BuyCoins(GameObject button) {
		//Comprar antes de cambiar el boton
		int n = 0;
		// The name is split on '-' and its second part read as an index, so "Pack-2" maps to
		// coins[2]; a non-numeric part ends the tap.
		bool canParse = int.TryParse(button.name.Split("-"[0])[1],out n);
		if(!canParse) {
			return;
		}
		//Comprando
		if(button.GetComponentInChildren<UILabel>().text == "OK") {
			button.GetComponentInChildren<UILabel>().text = coins[n].price + "";
			button.GetAllComponentsInChildren<UITexture>()[1].mainTexture = textures.crystal;
			//Update values
			GameManager.Progress.Gems -= coins[n].price;
			GameManager.Progress.Money += coins[n].value;
			DataManager.Save();
			
			foreach (CoinPack c in coins) {
				if(c.price > GameManager.Progress.Gems) {
					c.button.GetComponent<UITexture>().mainTexture = textures.gris;
					c.button.collider.enabled = false;
				}
			}
		} else {
			// First tap: all packs are reset so only this one shows "OK" and the palomita texture.
			foreach (CoinPack c in coins) {
				c.button.GetComponentInChildren<UILabel>().text = c.price + "";
				c.button.GetAllComponentsInChildren<UITexture>()[1].mainTexture = textures.crystal;
			} // Poner todos los demas layout en crystal
			button.GetComponentInChildren<UILabel>().text = "OK";
			button.GetAllComponentsInChildren<UITexture>()[1].mainTexture = textures.palomita;
		}
	}
	
	private void BuyCrystals(GameObject button) {
		//No funciona el iap
		if(!iap) {
			return;
		}
		//Comprar antes de cambiar el boton
		int n = 0;
		bool canParse = int.TryParse(button.name.Split("-"[0])[1],out n);
		if(!canParse) {
			return;
		}
		//Comprando
		if(button.GetComponentInChildren<UILabel>().text == "OK") {
			button.GetComponentInChildren<UILabel>().text = "$"+crystals[n].price;
			button.GetAllComponentsInChildren<UITexture>()[1].gameObject.SetActive(false);
			currentSku = crystals[n].sku;
			//Call api
			GoogleIAB.purchaseProduct( currentSku );
		} else {
			foreach (CrystalPack c in crystals) {
				c.button.GetComponentInChildren<UILabel>().text = "$" + c.price;
				c.button.GetAllComponentsInChildren<UITexture>()[1].gameObject.SetActive(false);
			} // Poner todos los demas layout en vacio
			button.GetComponentInChildren<UILabel>().text = "OK";
			button.GetAllComponentsInChildren<UITexture>()[1].gameObject.SetActive(true);
		}
	}
	
	void Update () {
		if(GameManager.Progress.LastTimeFacebook + facebookInterval > Prime31.DateTimeExtensions.toEpochTime(System.DateTime.Now)) {
			facebookButton.SetActive(false);
		} else {
			facebookButton.SetActive(true);
		}
	}
	
	private void FacebookShare(GameObject button) {
		// Clears any pending "OK" selection on the current tab before the dialog opens.
		Init();
		
		Dictionary<string, string> parameters = new Dictionary<string, string>{
			{ "link","https://play.google.com/store/apps/details?id=YOUR_APP_ID"},
			{ "name","Turbo Wheels"},
			{ "picture","http://www.studio.example/turbowheels/icon256.png"},
			{ "caption","Get it for FREE!"},
			{ "description","The most exciting mini cars racing game ever where you don't need brakes, they just slow you down. Get ready for a winners race cause the second place is the first loser!"}
		};

		FacebookAndroid.showDialog("stream.publish", parameters);
	}
	
	//Facebook callbacks
	private void FacebookShareStatus(bool flag) {
		if(flag) {
			// Stamping the time makes Update keep the button hidden until the interval passes
			// again.
			GameManager.Progress.LastTimeFacebook = Prime31.DateTimeExtensions.toEpochTime(System.DateTime.Now);
			GameManager.Progress.Money += 300;
			messages.text = "[00FF00]Thank you for sharing, you have got FREE 300 coins.";
			facebookButton.SetActive(false);
			DataManager.Save();
		} else {
			messages.text = "[FF0000]Something went wrong with sharing, please try again later.";
		}
	}
	
	
	//IAP bindings
	private void BillingError()
	{
		messages.text = "[FF0000]IAP Service is not supported";
	}
	
	/// <summary>
	/// Billing is available, so every crystal sku is queried; the result arrives in
	/// InventorySuccess or InventoryError.
	/// </summary>
	private void BillingOK()
	{
	    messages.text = "[FFFF00]Query inventory, please wait...";
		string[] key = new string[crystals.Count];
		for (int i = 0; i < crystals.Count; i++) {
			key[i] = crystals[i].sku;
		}
		GoogleIAB.queryInventory( key );
	}
	
	private void InventoryError()
	{
		messages.text = "[FF0000]Could not obtain available products";
	}
	
	/// <summary>
	/// Enables purchases and consumes every crystal sku so an owned pack does not block buying it
	/// again.
	/// </summary>
	private void InventorySuccess()
	{
		iap = true;
		messages.text = string.Empty;
		for (int i = 0; i < crystals.Count; i++) {
			GoogleIAB.consumeProduct( crystals[i].sku );
		}
	}
	
	private void PurchaseError( string error )
	{
		// An "Item Already Owned" error shows no message.
		if(error.Contains("Item Already Owned")) {
		} else {
			messages.text = "[FF0000]Could not complete your purchase";
		}
	}
	
	/// <summary>
	/// Only the pack whose sku equals currentSku is credited: its sku is consumed, its value added
	/// to Gems, and currentSku cleared.
	/// </summary>
	private void PurchaseSuccess()
	{
	    foreach (CrystalPack c in crystals) {
			if(c.sku == currentSku) {
				messages.text = "[00FF00]You have successfully added "+c.value+" crystals";
				GoogleIAB.consumeProduct( c.sku );
				GameManager.Progress.Gems += c.value;
				currentSku = string.Empty;
				DataManager.Save();
				break;
			}
		}
	}
}
