// Does the engine's part for the shop screen: builds the scene as the scene file would, then runs
// frames on typed commands and prints what the last frame drew.
using UnityEngine;
using System;
using System.Globalization;

public static class ShopScene {

const float FRAME = 0.125f;
const string USAGE = "Commands: click X Y, escape, wait SECONDS";

public static void Build() {
	Application.LoadLevel("Shop");
	new GameObject("PersonalManager").AddComponent<PersonalManager>();
	new GameObject("DialogManager").AddComponent<DialogManager>();
	new GameObject("SoundManager").AddComponent<SoundManager>();
	new GameObject("TransitionGate").AddComponent<TransitionGate>();
	new GameObject("IAPShopMenu").AddComponent<IAPShopMenu>();
	new GameObject("ShopMenu").AddComponent<ShopMenu>();
	MonoBehaviour.RunFrame(FRAME);
}

// A click or a key is one frame, and one more shows what it did.
public static void Run(string command) {
	string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	int frames = 2;
	if(words[0] == "click") {
		Input.click = (float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
	} else if(words[0] == "escape") {
		Input.key = KeyCode.Escape;
	} else if(words[0] == "wait") {
		frames = (int)Math.Ceiling(float.Parse(words[1], CultureInfo.InvariantCulture) / FRAME);
	} else {
		throw new FormatException();
	}
	for(int i = 0; i < frames; i++) {
		MonoBehaviour.RunFrame(FRAME);
	}
}

static void Main() {
	Build();
	Console.WriteLine(USAGE);
	while(true) {
		if(Application.loadedLevelName != "Shop") {
			Console.WriteLine("Level loaded: " + Application.loadedLevelName);
			return;
		}
		Console.WriteLine(string.Join(Environment.NewLine, GUI.drawn));
		Console.Write("> ");
		string line = Console.ReadLine();
		if(line == null) {
			return;
		}
		try {
			Run(line);
		} catch(Exception e) when(e is FormatException || e is IndexOutOfRangeException) {
			Console.WriteLine(USAGE);
		}
	}
}
}
