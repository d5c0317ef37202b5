using UnityEngine;

public class TransitionGate : MonoBehaviour {

public static TransitionGate Instance;

void Awake() {
	Instance = this;
}

public void Show(string level) {
	Application.LoadLevel(level);
}
}
