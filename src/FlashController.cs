using UnityEngine;

// Makes its button blink: shown and hidden in turn, every flashInterval seconds.
public class FlashController : MonoBehaviour {
	public float flashInterval = 0.5f;
	private float flashTime;

	// Starts the blinking again from its shown half.
	public void ResetFlash() {
		flashTime = 0.0f;
		renderer.enabled = true;
	}

	public void UpdateFlash() {
		flashTime += Time.deltaTime;
		renderer.enabled = ((int)(flashTime / flashInterval)) % 2 == 0;
	}
}
