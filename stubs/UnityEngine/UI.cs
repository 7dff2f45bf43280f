// A stand-in for the Unity engine's UI, which cannot run here: the slider's value and maximum.
using System;

namespace UnityEngine.UI {

	public class Slider : MonoBehaviour {
		public float maxValue = 1f;
		float current;

		/// <summary>
		/// Held between 0 and maxValue, as a slider does.
		/// </summary>
		public float value {
			get { return current; }
			set { current = Math.Clamp(value, 0f, maxValue); }
		}
	}
}
