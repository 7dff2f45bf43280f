using UnityEngine;

/// <summary>
/// The game's sound volume, from 0 to 1.
/// </summary>
public class SoundManager : MonoBehaviour {
	public static SoundManager instance;

	void Awake () {
		instance = this;
	}

	public float GetSoundValue () {
		return AudioListener.volume;
	}

	public void SetSoundValue (float value) {
		AudioListener.volume = value;
	}
}
