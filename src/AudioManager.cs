/*
 * Plays the button sound through one AudioSource on a GameObject of its own. The clip is loaded
 * from Sounds/ButtonPressed when the manager is built.
 */
using UnityEngine;

public class AudioManager {
	public AudioSource audioSource = new GameObject("AudioManager").AddComponent<AudioSource>();
	public AudioClip buttonPressedClip = Resources.Load("Sounds/ButtonPressed") as AudioClip;

	public void PlayButtonPressedMusic() {
		audioSource.PlayOneShot(buttonPressedClip);
	}
}
