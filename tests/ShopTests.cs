using PlatformStore;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Clicks: amulet 300 200, pot of gold 50 200, Yes 500 440, No 700 440, + 370 30, Back 740 30,
// the first diamond pack 500 110, Close 400 360.
public class ShopTests {

static void Open(int crystals) {
	Store.Paid = false;
	PlayerPrefs.SetInt("Crystals", crystals);
	PlayerPrefs.SetInt("Amulet", 1);
	ShopScene.Build();
}

static bool Shows(string start) {
	return GUI.drawn.Any(d => d.StartsWith(start));
}

[Fact]
public void OpeningGreetsAndShowsPricesAndSavedData() {
	Open(7000);
	Assert.True(Shows("label \"Do you want to buy anything?\""));
	Assert.Equal(new[]{ "2,000", "3,000", "5,000", "4,000", "6,000", "7,000" },
		GUI.drawn.Where(d => d.Contains("labelblue")).Select(d => d.Split('"')[1]));
	Assert.True(Shows("label \"1\" at 160,47"));
}

[Fact]
public void ChoosingAnItemDescribesItAndAsks() {
	Open(7000);
	ShopScene.Run("click 300 200");
	Assert.True(Shows("label \"Too many enemies? Use this amulet to summon Tako's meteor.\""));
	Assert.True(Shows("button \"Yes\"") && Shows("button \"No\""));
}

[Fact]
public void YesTakesThePriceAddsTheItemAndThanksForTwoSeconds() {
	Open(7000);
	ShopScene.Run("click 300 200");
	ShopScene.Run("click 500 440");
	Assert.True(Shows("label \"2,000\" at 217,16") && Shows("label \"2\" at 160,47"));
	Assert.True(Shows("label \"Thank you. Anything else?\"") && Shows("image \"Faces/12\""));
	ShopScene.Run("wait 1.5");
	Assert.True(Shows("image \"Faces/12\""));
	ShopScene.Run("wait 0.5");
	Assert.True(Shows("label \"Thank you. Anything else?\"") && Shows("image \"Faces/11\""));
}

[Fact]
public void YesWithoutEnoughDiamondsTakesNothingAndStopsTheThanks() {
	Open(4000);
	ShopScene.Run("click 50 200");
	ShopScene.Run("click 500 440");
	ShopScene.Run("click 300 200");
	ShopScene.Run("click 500 440");
	ShopScene.Run("wait 2");
	Assert.True(Shows("label \"You don't have enough diamonds.\""));
	Assert.True(Shows("label \"2,000\" at 217,16") && Shows("label \"1\" at 160,47"));
}

[Fact]
public void NoBringsTheGreetingBack() {
	Open(7000);
	ShopScene.Run("click 300 200");
	ShopScene.Run("click 700 440");
	Assert.True(Shows("label \"Do you want to buy anything?\""));
	Assert.False(Shows("button \"Yes\""));
}

[Fact]
public void PlusOpensTheDiamondShopOverTheScreen() {
	Open(7000);
	ShopScene.Run("click 370 30");
	Assert.True(Shows("label \"5,000 Diamonds\"") && Shows("button \"$0.99\""));
	ShopScene.Run("click 300 200");
	Assert.True(Shows("label \"Do you want to buy anything?\""));
}

[Fact]
public void APackAddsItsDiamondsOnlyWhenPaid() {
	Open(7000);
	ShopScene.Run("click 370 30");
	ShopScene.Run("click 500 110");
	Assert.True(Shows("label \"The purchase was not completed.\""));
	Store.Paid = true;
	ShopScene.Run("click 500 110");
	ShopScene.Run("click 400 360");
	Assert.True(Shows("label \"12,000\" at 217,16"));
}

[Fact]
public void BackInTheDiamondShopDismissesItsMessageThenClosesIt() {
	Open(7000);
	ShopScene.Run("click 370 30");
	ShopScene.Run("click 500 110");
	ShopScene.Run("escape");
	Assert.True(Shows("box \"Diamond Shop\"") && !Shows("label \"The purchase"));
	ShopScene.Run("click 740 30");
	Assert.False(Shows("box \"Diamond Shop\""));
	Assert.Contains("button \"\" at 357,20 26x26 buttonplus", GUI.drawn);
}

[Fact]
public void BackSavesAndLoadsLevelSelection() {
	Open(7000);
	ShopScene.Run("click 300 200");
	ShopScene.Run("click 500 440");
	ShopScene.Run("click 740 30");
	Assert.Equal("LevelSelection", Application.loadedLevelName);
	string saved = File.ReadAllText("PlayerPrefs.txt");
	Assert.Contains("Crystals=2000", saved);
	Assert.Contains("Amulet=2", saved);
}
}
