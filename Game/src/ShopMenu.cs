/*
 * Runs a merchant shop screen where the player spends crystals on five items, sees how many of
 * each they own and their crystal balance, and can open an in-app purchase shop. Start builds all
 * the widgets. Tapping an item goes through OnItemSelected and TryBuy, which show the item's
 * description and give the yes/no container to DialogManager as its dialogEntry. Yes calls
 * buyItem, which charges prices[itemToBuy], refreshes the labels and starts ThanksCoroutine. The
 * iapMode flag locks this screen while the IAP shop is open, and Back saves data and leaves for
 * LevelSelection.
 */
using UnityEngine;
using GameEnum;
using System.Collections;

public class ShopMenu : GameGUIBack {
	
const string NORMAL_TEXT = "Do you want to buy anything?";
const string THANKS_TEXT = "Thank you. Anything else?";
const string NOMONEY_TEXT = "You don't have enough diamonds.";
/// <summary>
/// Seconds the thanks message stays up; a purchase made during that time resets the countdown to
/// this full value.
/// </summary>
const float THANKS_TIME = 2f;

GBox inventoryPanel;
GContainer itemPanel;
GButton crystalShopButton;
GImageLabel crystalsLabel;
GImageLabel[] inventoryLabels;
GButton[] itemButton;
GImageLabel[] priceLabels;
PersonalManager personalManager;
IAPShopMenu iapShop;
/// <summary>
/// Set by OnShop and cleared by ResetIAPMode; while true, DrawGUI disables this screen's controls
/// and OnBack passes back presses to the IAP shop.
/// </summary>
bool iapMode;

GButton yesButton, noButton;
GContainer yesNo;
/// <summary>
/// Index of the item last chosen in TryBuy; buyItem reads it when Yes is pressed.
/// </summary>
int itemToBuy;
/// <summary>
/// Seconds left on the thanks countdown; zero or less means no countdown is running.
/// </summary>
float thanksDuration;

/// <summary>
/// Crystal prices in the same order as the item buttons, price labels, descriptions, inventory
/// labels and ShopItem values.
/// </summary>
int[] prices = new int[]{
	2000,
	3000,
	5000,
	4000,
	6000
};

string[] descriptions = new string[]{
	"This pot of gold will give you 1,000 extra gold!",
	"Destroy a group of enemy with this dynamite.",
	"Too many enemies? Use this amulet to summon Tako's meteor.",
	"This snowman can block the enemies' path for a while.",
	"Snow Rabbit Ring will froze entire area and slow down the enemies."
	};

// Use this for initialization
void Start () {
	
	personalManager = PersonalManager.Instance;
	iapShop = IAPShopMenu.Instance;
	GUISkin gui = GameGUI.Skin;
	
	// item panel
	itemPanel = new GContainer();
	itemPanel.SetBounding(new Rect(0, 110, 700, 170));
	GUIStyle butTrans = gui.GetStyle("buttontransparent");
	// Each transparent button covers one item's picture, and all of them share OnItemSelected,
	// which finds the item by comparing button references.
	itemButton = new GButton[5];
	itemButton[0] = new GButton(string.Empty, butTrans);
	itemButton[0].SetBounding(new Rect(8, 17, 131, 179));
	itemButton[0].SetOnPressed(OnItemSelected);
	itemPanel.Add(itemButton[0]);
	itemButton[1] = new GButton(string.Empty, butTrans);
	itemButton[1].SetBounding(new Rect(121, 73, 123, 110));
	itemButton[1].SetOnPressed(OnItemSelected);
	itemPanel.Add(itemButton[1]);
	itemButton[2] = new GButton(string.Empty, butTrans);
	itemButton[2].SetBounding(new Rect(205, 12, 136, 167));
	itemButton[2].SetOnPressed(OnItemSelected);
	itemPanel.Add(itemButton[2]);
	itemButton[3] = new GButton(string.Empty, butTrans);
	itemButton[3].SetBounding(new Rect(320, 37, 94, 142));
	itemButton[3].SetOnPressed(OnItemSelected);
	itemPanel.Add(itemButton[3]);
	itemButton[4] = new GButton(string.Empty, butTrans);
	itemButton[4].SetBounding(new Rect(410, 47, 116, 132));
	itemButton[4].SetOnPressed(OnItemSelected);
	itemPanel.Add(itemButton[4]);
	
	// yes no
	yesButton = new GButton("Yes", gui.GetStyle("buttongreen"));
	yesButton.SetBounding(new Rect(437, 420, 163, 50));
	yesButton.SetOnPressed(buyItem);
	noButton = new GButton("No", gui.GetStyle("buttonred"));
	noButton.SetBounding(new Rect(627, 420, 163, 50));
	// No brings back the normal greeting and clears dialogEntry so the yes/no buttons go away.
	noButton.SetOnPressed(delegate(GButton b){
		DialogManager.Instance.ShowStaticMessage("Merchant", NORMAL_TEXT, 11, false);
		DialogManager.Instance.dialogEntry = null;
	});
	yesNo = new GContainer();
	yesNo.SetBounding(new Rect(0, 0, 800, 480));
	yesNo.Add(yesButton);
	yesNo.Add(noButton);
	
	
	// price label
	Texture priceIcon = Resources.Load<Texture2D>("UI/crystal-text");
	GUIStyle priceLabelStyle = new GUIStyle(gui.GetStyle("labelblue"));
	priceLabelStyle.fontSize = 20;
	priceLabelStyle.alignment = TextAnchor.UpperRight;
	
	priceLabels = new GImageLabel[5];
	// Price labels start at x 30 and step by 100, giving 30, 130, 230, 330 and 430 for the five
	// items.
	int xPos = 30;
	GImageLabel priceLabel;
	
	for(int i = 0; i < priceLabels.Length; i++) {
		priceLabel = new GImageLabel(priceIcon, GUIManager.FormatNumber(prices[i]), priceLabelStyle);
		priceLabel.SetBounding(new Rect(xPos, 149, 75, 30));
		priceLabel.SetTextOffset(0f, -5f);
		itemPanel.Add(priceLabel);
		xPos += 100;
	}
	
	/********* inventory panel ****************/
	
	inventoryPanel = new GBox(string.Empty, null);
	inventoryPanel.SetBounding(new Rect(7, 0, 400, 125));
	
	GLabel inventoryLabel = new GLabel("Inventory:", null);
	inventoryLabel.SetBounding(new Rect(30, 20, 100, 30));
	inventoryPanel.Add(inventoryLabel);
	
	GUIStyle crystalLabelStyle = new GUIStyle(gui.GetStyle("labelblue"));
	crystalLabelStyle.fontSize = 22;
	crystalLabelStyle.alignment = TextAnchor.UpperRight;
	crystalsLabel = new GImageLabel(priceIcon, 
	                                GUIManager.FormatNumber(personalManager.Crystals), crystalLabelStyle);
	crystalsLabel.SetBounding(new Rect(210, 23, 120, 30));
	crystalsLabel.SetTextOffset(0f, -7f);
	inventoryPanel.Add(crystalsLabel);
	crystalShopButton = new GButton(string.Empty, gui.GetStyle("buttonplus"));
	crystalShopButton.SetBounding(new Rect(350, 20, 26, 26));
	crystalShopButton.SetOnPressed(OnShop);
	inventoryPanel.Add(crystalShopButton);
	
	GLabel itemLabel = new GLabel(string.Empty, gui.GetStyle("buttongold"));
	itemLabel.SetBounding(new Rect(30, 47, 60, 60));
	inventoryPanel.Add(itemLabel);
	itemLabel = new GLabel(string.Empty, gui.GetStyle("buttondynamite"));
	itemLabel.SetBounding(new Rect(100, 47, 60, 60));
	inventoryPanel.Add(itemLabel);
	itemLabel = new GLabel(string.Empty, gui.GetStyle("buttonpendant"));
	itemLabel.SetBounding(new Rect(170, 47, 60, 60));
	inventoryPanel.Add(itemLabel);
	itemLabel = new GLabel(string.Empty, gui.GetStyle("buttonsnowman"));
	itemLabel.SetBounding(new Rect(240, 47, 60, 60));
	inventoryPanel.Add(itemLabel);
	itemLabel = new GLabel(string.Empty, gui.GetStyle("buttonrabbit"));
	itemLabel.SetBounding(new Rect(310, 47, 60, 60));
	inventoryPanel.Add(itemLabel);
	
	// Indexed 0 to 4 below, so Inventory must hold at least five counts in item order.
	int[] inventory = personalManager.Inventory;
	
	GUIStyle inventoryLabelStyle = new GUIStyle(gui.label);
	inventoryLabelStyle.fontSize = 18;
	inventoryLabelStyle.alignment = TextAnchor.UpperCenter;
	Texture2D containerIcon = Resources.Load<Texture2D>("UI/Buttons/containerangka");
	inventoryLabels = new GImageLabel[5];
	
	inventoryLabels[0] = new GImageLabel(containerIcon, inventory[0].ToString(), inventoryLabelStyle);
	inventoryLabels[0].SetBounding(new Rect(50, 47, 72, 60));
	inventoryLabels[0].SetTextOffset(-37, 0f);
	inventoryPanel.Add(inventoryLabels[0]);
	inventoryLabels[1] = new GImageLabel(containerIcon, inventory[1].ToString(), inventoryLabelStyle);
	inventoryLabels[1].SetBounding(new Rect(120, 47, 72, 60));
	inventoryLabels[1].SetTextOffset(-37, 0f);
	inventoryPanel.Add(inventoryLabels[1]);
	inventoryLabels[2] = new GImageLabel(containerIcon, inventory[2].ToString(), inventoryLabelStyle);
	inventoryLabels[2].SetBounding(new Rect(190, 47, 72, 60));
	inventoryLabels[2].SetTextOffset(-37, 0f);
	inventoryPanel.Add(inventoryLabels[2]);
	inventoryLabels[3] = new GImageLabel(containerIcon, inventory[3].ToString(), inventoryLabelStyle);
	inventoryLabels[3].SetBounding(new Rect(260, 47, 72, 60));
	inventoryLabels[3].SetTextOffset(-37, 0f);
	inventoryPanel.Add(inventoryLabels[3]);
	inventoryLabels[4] = new GImageLabel(containerIcon, inventory[4].ToString(), inventoryLabelStyle);
	inventoryLabels[4].SetBounding(new Rect(330, 47, 72, 60));
	inventoryLabels[4].SetTextOffset(-37, 0f);
	inventoryPanel.Add(inventoryLabels[4]);
	
	// start dialog
	DialogManager.Instance.ShowStaticMessage("Merchant", 
	                                         NORMAL_TEXT, 11, false);
}

/// <summary>
/// Re-reads the crystal balance into the label so any change made while the IAP shop was open is
/// shown, then leaves IAP mode.
/// </summary>
void ResetIAPMode() {
	
	crystalsLabel.Text = GUIManager.FormatNumber(personalManager.Crystals);
	iapMode = false;
}

protected override void OnBack()
{
	// In IAP mode the IAP shop handles back first; only when OnBackPressed returns false does this
	// screen hide it and leave IAP mode.
	if(iapMode) {
		if(!iapShop.OnBackPressed()) {
			ResetIAPMode();
			iapShop.Hide();
		}
	} else {
		// Disabling the component stops Update, so Escape can't start a second save and
		// transition.
		personalManager.SaveData();
		DialogManager.Instance.Hide();
		enabled = false;
		TransitionGate.Instance.Show("LevelSelection");
	}
}

void Update() {
	
	if(Input.GetKeyDown(KeyCode.Escape)) {
		OnBack();
	} else if(iapMode && !iapShop.Showing) {
		ResetIAPMode();
	}
}

protected override void DrawGUI()
{
	GUI.depth = 5;
	// Greys out and blocks every control drawn below while the IAP shop is on top.
	GUI.enabled = !iapMode;
	
	itemPanel.Draw();
	inventoryPanel.Draw();

	base.DrawGUI();
}

void OnItemSelected(GButton b) {
	
	SoundManager.Instance.PlaySFX("ButtonJelly");
	// If the button matches no entry, nothing is bought.
	for(int i = 0; i < itemButton.Length; i++) {
		if(b == itemButton[i]) {
			TryBuy(i);
			break;
		}
	}
}

void OnShop(GButton b) {
	iapShop.ShowDiamondShop();
	iapMode = true;
}

void buyItem(GButton b) {
	
	DialogManager.Instance.dialogEntry = null;
	// itemToBuy indexes prices, descriptions, itemButton and inventoryLabels, and is cast to ShopItem,
	// so all of these must keep the same item order.
	ShopItem item = (ShopItem)itemToBuy;
	// UseCrystals reports whether the charge went through; on success the count and balance are
	// read back from the manager rather than worked out here.
	if(personalManager.UseCrystals(prices[itemToBuy])) {
		personalManager.AddItem(item);
		inventoryLabels[itemToBuy].Text = personalManager.GetItemCount(item).ToString();
		crystalsLabel.Text = GUIManager.FormatNumber(personalManager.Crystals);
		StartCoroutine(ThanksCoroutine());
	} else {
		// Stops any running thanks countdown and zeroes it, so it can't later replace the no-money
		// message and the next purchase starts a fresh countdown.
		StopAllCoroutines();
		thanksDuration = 0f;
		DialogManager.Instance.ShowStaticMessage("Merchant", 
		                                         NOMONEY_TEXT, 11, false);
	}
}

void TryBuy(int idx) {
	
	itemToBuy = idx;
	DialogManager.Instance.ShowStaticMessage("Merchant", 
	                                         descriptions[idx], 11, false);
	// Showing the yes/no container together with the description; buyItem and No both clear it
	// again.
	DialogManager.Instance.dialogEntry = yesNo;
}

IEnumerator ThanksCoroutine() {
	
	// already running return
	if(thanksDuration > 0f) {
		// The running loop sees the reset value and keeps going. For example, a second purchase
		// 0.5 seconds into the countdown sets it back to 2, so the message lasts 2.5 seconds in
		// all.
		thanksDuration = THANKS_TIME;
		yield break;
	}
	
	DialogManager.Instance.ShowStaticMessage("Merchant", 
	                                         THANKS_TEXT, 12, false);
	thanksDuration = THANKS_TIME;
	// Counts down by frame time, one step per frame, so the length follows real seconds and not
	// the frame rate.
	while(thanksDuration > 0f) {
		yield return null;
		thanksDuration -= Time.deltaTime;
	}
	// When the countdown ends, the same text is shown again with 11 instead of 12, the value used
	// by every other message on this screen.
	DialogManager.Instance.ShowStaticMessage("Merchant", 
	                                         THANKS_TEXT, 11, false);
}

}
