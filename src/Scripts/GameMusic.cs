/*
 * Starts or stops the attached AudioSource when messaged by name.
 */
using UnityEngine;

[System.Serializable]
public class GameMusic : MonoBehaviour {
	
	public virtual void GameMusicOn () {
		GetComponent<AudioSource>().Play();
	}
	
	public virtual void GameMusicOff () {
		GetComponent<AudioSource>().Stop();
	}
}
