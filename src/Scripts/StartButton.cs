using UnityEngine;
[System.Serializable]
public class StartButton : MonoBehaviour {
	
	public GameObject cam;
	public GameObject menucam;
	public whiteball WhiteBall;
	public GameObject cue;
	public whiteball cueadust1;
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	public virtual void OnMouseDown(){
				
		}
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
