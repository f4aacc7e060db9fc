using UnityEngine;
[System.Serializable]
public class StartGame : MonoBehaviour {
	
	public GameObject cam;
	public GameObject menucam;
	public whiteball WhiteBall;
	public GameObject cue;
	public whiteball cueadust1;
	// Use this for initialization
	public virtual void Start () {
	// Needs an object named white with a whiteball component. The lookup replaces any Inspector
	// value.
	WhiteBall = GameObject.Find("white").GetComponent<whiteball>();
	
		cam.GetComponent<MouseOrbit>().enabled = true;
		
	StartCoroutine(WhiteBall.Restart());
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
