/*
 * Plays one-shot clips through SoundBase's AudioSource: Stop plays the first swish clip, and Hit
 * plays the hit clip.
 */
using UnityEngine;

public class SoundParticle : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	public void Stop(){
		SoundBase.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundBase.Instance.swish [0]);
	}
	public void Hit(){
		SoundBase.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundBase.Instance.hit);
	}
}
