using UnityEngine;
using OwnIAPPlugin;

public class IAPShopMenu : MonoBehaviour {

const string FAILED_TEXT = "The purchase was not completed.";

public static IAPShopMenu Instance;
public bool Showing;
string[] productIds = new string[]{ "diamonds_5000", "diamonds_12000", "diamonds_30000" };
int[] diamonds = new int[]{ 5000, 12000, 30000 };
ProductListing[] listings;
string message;

void Awake() {
	Instance = this;
}

public void ShowDiamondShop() {
	listings = new ProductListing[productIds.Length];
	for(int i = 0; i < productIds.Length; i++) {
		listings[i] = IAPPlugin.GetProductListing(productIds[i]);
	}
	message = null;
	Showing = true;
}

public void Hide() {
	Showing = false;
}

// True when Back only dismissed the shop's message.
public bool OnBackPressed() {
	if(message == null) {
		return false;
	}
	message = null;
	return true;
}

void Buy(int idx) {
	ProductLicense license = IAPPlugin.Purchase(productIds[idx]);
	if(license.IsActive) {
		PersonalManager.Instance.Crystals += diamonds[idx];
		PersonalManager.Instance.SaveData();
	} else {
		message = FAILED_TEXT;
	}
}

void OnGUI() {
	if(!Showing) {
		return;
	}
	GUI.BeginGroup(new Rect(150, 40, 500, 370));
	GUI.Box(new Rect(0, 0, 500, 370), "Diamond Shop");
	for(int i = 0; i < listings.Length; i++) {
		GUI.Label(new Rect(30, 50 + i * 70, 250, 50), listings[i].Name);
		if(GUI.Button(new Rect(300, 50 + i * 70, 170, 50), listings[i].FormattedPrice)) {
			Buy(i);
		}
	}
	if(message != null) {
		GUI.Label(new Rect(30, 260, 440, 30), message);
	}
	if(GUI.Button(new Rect(190, 300, 120, 50), "Close")) {
		Hide();
	}
	GUI.EndGroup();
}
}
