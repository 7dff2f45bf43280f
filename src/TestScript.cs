/*
 * Sets SoundManager's sound value to 0 when it is about 1, otherwise to 1.
 */
using UnityEngine;

public class TestScript : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	
	}
	public void test () {
		SoundManager.instance.SetSoundValue(Mathf.Abs(SoundManager.instance.GetSoundValue() - 1f) < 0.01f ? 0.0F : 1.0F);
	}
}
