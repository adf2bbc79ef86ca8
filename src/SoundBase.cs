/*
 * Publishes the latest awakened instance and its swish and hit clips.
 */
using UnityEngine;

public class SoundBase : MonoBehaviour {
	public static SoundBase Instance;
	public AudioClip[] swish;
	public AudioClip hit;

	void Awake () {
		Instance = this;
	}
}
