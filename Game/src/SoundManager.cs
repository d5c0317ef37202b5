using UnityEngine;

public class SoundManager : MonoBehaviour {

public static SoundManager Instance;
AudioSource source;

void Awake() {
	Instance = this;
	source = gameObject.AddComponent<AudioSource>();
}

public void PlaySFX(string name) {
	source.PlayOneShot(Resources.Load<AudioClip>("Sounds/" + name));
}
}
