/*
 * Pushes this object straight down whenever another collider enters its trigger.
 */
using UnityEngine;



[System.Serializable]
public class players: MonoBehaviour{
	
	public GUITexture player1;
	public GUITexture player2;
	public GUITexture strip;
	public GUITexture solid;
	
	public otherBalls ball;
	
	public virtual void Start () {
		
	}
	
	public virtual void getUpdate () {
	
	}
	
	public virtual void OnTriggerEnter (Collider other) {
	        // Needs a Rigidbody here; the force adds 100 along negative y with the default force
	        // mode.
	        GetComponent<Rigidbody>().AddForce(new Vector3(0, -100, 0));
	}
	
	public virtual void Main () {
	}
}
