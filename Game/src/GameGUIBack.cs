using UnityEngine;

public abstract class GameGUIBack : MonoBehaviour {

void OnGUI() {
	DrawGUI();
}

protected virtual void DrawGUI() {
	// Back stays usable while a screen disables its own buttons.
	GUI.enabled = true;
	if(GUI.Button(new Rect(690, 10, 100, 40), "Back", GameGUI.Skin.GetStyle("buttonred"))) {
		OnBack();
	}
}

protected abstract void OnBack();
}
