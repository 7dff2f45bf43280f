using UnityEngine;

/// <summary>
/// The game's UI, on the object tagged "UI": the level-end panel and its three star images.
/// </summary>
public class UIGame : MonoBehaviour {
	public GameObject panel;
	public GameObject[] stars;

	/// <summary>
	/// Shows the level-end panel with the first count of its star images on.
	/// </summary>
	public void Complete (bool win, int count) {
		panel.SetActive(true);
		for (int i = 0; i < stars.Length; i++) {
			stars[i].SetActive(win && i < count);
		}
	}
}
