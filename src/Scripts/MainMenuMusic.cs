/*
 * Plays or stops this object's AudioSource through two methods reachable by SendMessage.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuMusic : MonoBehaviour {
	
	public virtual void MainMenuMusicOn () {
		GetComponent<AudioSource>().Play();
	}
	public virtual void MainMenuMusicOff () {
		GetComponent<AudioSource>().Stop();
	}
}
