/*
 * Mutes or unmutes all audio through the global listener volume.
 */
using UnityEngine;

[System.Serializable]
	public class Music : MonoBehaviour {
		public virtual void StopMusic(){
			AudioListener.volume = 0.0F;
			}
		public virtual void PlayMusic(){
			AudioListener.volume = 1.0F;
			}
	}
