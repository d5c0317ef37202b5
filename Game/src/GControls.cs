using UnityEngine;
using System;
using System.Collections.Generic;

public abstract class GControl {

protected Rect bounding;

public void SetBounding(Rect r) {
	bounding = r;
}

public abstract void Draw();
}

public class GContainer : GControl {

List<GControl> children = new List<GControl>();

public void Add(GControl control) {
	children.Add(control);
}

public override void Draw() {
	GUI.BeginGroup(bounding);
	foreach(GControl control in children) {
		control.Draw();
	}
	GUI.EndGroup();
}
}

public class GBox : GContainer {

string text;
GUIStyle style;

public GBox(string text, GUIStyle style) {
	this.text = text;
	this.style = style;
}

public override void Draw() {
	GUI.Box(bounding, text, style);
	base.Draw();
}
}

public class GLabel : GControl {

public string Text;
protected GUIStyle style;

public GLabel(string text, GUIStyle style) {
	Text = text;
	this.style = style;
}

public override void Draw() {
	GUI.Label(bounding, Text, style);
}
}

public class GButton : GLabel {

Action<GButton> onPressed;

public GButton(string text, GUIStyle style) : base(text, style) {}

public void SetOnPressed(Action<GButton> handler) {
	onPressed = handler;
}

public override void Draw() {
	if(GUI.Button(bounding, Text, style) && onPressed != null) {
		onPressed(this);
	}
}
}

public class GImageLabel : GLabel {

Texture image;
float textX, textY;

public GImageLabel(Texture image, string text, GUIStyle style) : base(text, style) {
	this.image = image;
}

public void SetTextOffset(float x, float y) {
	textX = x;
	textY = y;
}

public override void Draw() {
	GUI.DrawTexture(bounding, image);
	GUI.Label(new Rect(bounding.x + textX, bounding.y + textY, bounding.width, bounding.height), Text, style);
}
}
