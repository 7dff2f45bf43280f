using UnityEngine;

/// <summary>
/// Only holds references set in the editor; it has no behaviour of its own.
/// </summary>
public class TrubaExpl : MonoBehaviour {
	public GameObject Truba;
	public GameObject vzr;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
