using UnityEngine;
[System.Serializable]
public class LogoAnimation : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
		GetComponent<Animation>().Play("logoslide");	
	}
	
	// Update is called once per frame
	public virtual void Update () {
			// When the intro clip ends, loop logoslide1. The second check stops it from restarting
			// every frame.
			if(!GetComponent<Animation>().IsPlaying("logoslide") && !GetComponent<Animation>().IsPlaying("logoslide1") )
				GetComponent<Animation>().Play("logoslide1");
	}
}
