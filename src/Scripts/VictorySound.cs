/*
 * Plays a victory or defeat clip on the required AudioSource at its own volume, stopping any
 * playing clip first so two never overlap; resetGame only silences it.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class VictorySound : MonoBehaviour {

	public AudioClip audioVictory;
	public AudioClip audioDefeat;
	public float volumeVictory = 2.0f;
	public float volumeDefeat = 2.0f;

	public virtual void playSoundOfVictory (bool isVictory) {
		if (GetComponent<AudioSource>().isPlaying) 
			GetComponent<AudioSource>().Stop();
		GetComponent<AudioSource>().clip = isVictory ? audioVictory : audioDefeat; 
		GetComponent<AudioSource>().volume = isVictory ? volumeVictory : volumeDefeat;
		GetComponent<AudioSource>().Play ();
	}

	public virtual void resetGame () {
		if (GetComponent<AudioSource>().isPlaying) 
			GetComponent<AudioSource>().Stop();
	}
}
