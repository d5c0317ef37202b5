using UnityEngine;
using System.Globalization;

public static class GameGUI {

public static GUISkin Skin = Resources.Load<GUISkin>("GUI/GameSkin");
}

public static class GUIManager {

// "2,000" whatever the machine's culture.
public static string FormatNumber(int number) {
	return number.ToString("N0", CultureInfo.InvariantCulture);
}
}
