using UnityEngine;
using GameEnum;

public class PersonalManager : MonoBehaviour {

public static PersonalManager Instance;
public int Crystals;
// One count per ShopItem.
public int[] Inventory = new int[5];

void Awake() {
	Instance = this;
	Crystals = PlayerPrefs.GetInt("Crystals", 0);
	for(int i = 0; i < Inventory.Length; i++) {
		Inventory[i] = PlayerPrefs.GetInt(((ShopItem)i).ToString(), 0);
	}
}

public bool UseCrystals(int amount) {
	if(Crystals < amount) {
		return false;
	}
	Crystals -= amount;
	return true;
}

public void AddItem(ShopItem item) {
	Inventory[(int)item]++;
}

public int GetItemCount(ShopItem item) {
	return Inventory[(int)item];
}

public void SaveData() {
	PlayerPrefs.SetInt("Crystals", Crystals);
	for(int i = 0; i < Inventory.Length; i++) {
		PlayerPrefs.SetInt(((ShopItem)i).ToString(), Inventory[i]);
	}
	PlayerPrefs.Save();
}
}
