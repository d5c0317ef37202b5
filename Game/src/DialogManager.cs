using UnityEngine;

public class DialogManager : MonoBehaviour {

public static DialogManager Instance;
public GContainer dialogEntry;
string speaker;
string text;
Texture face;

void Awake() {
	Instance = this;
}

public void ShowStaticMessage(string speaker, string text, int face, bool flag) {
	this.speaker = speaker;
	this.text = text;
	this.face = Resources.Load<Texture2D>("Faces/" + face);
}

public void Hide() {
	text = null;
	dialogEntry = null;
}

void OnGUI() {
	if(text == null) {
		return;
	}
	GUI.Box(new Rect(0, 320, 800, 160), string.Empty);
	GUI.DrawTexture(new Rect(10, 330, 120, 120), face);
	GUI.Label(new Rect(150, 330, 300, 30), speaker);
	GUI.Label(new Rect(150, 365, 640, 50), text);
	if(dialogEntry != null) {
		dialogEntry.Draw();
	}
}
}
