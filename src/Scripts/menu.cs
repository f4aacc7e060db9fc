/*
 * Runs the main menu intro: a full-screen texture fades from opaque, a sound plays half a second
 * in, and after three seconds the white object is pushed along x. OnGUI moves alpha by fadeDir
 * times fadeSpeed per second, clamped to 0..1, so at 0.3 the fade takes about 3.3 seconds; fadeOut
 * reverses it and destroys this object after one second.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class menu : MonoBehaviour {
	public GameObject white;
	public Texture2D fadeOutTexture;
	public float fadeSpeed =0.3f;
	public float drawDepth = -1000;
	
	private float alpha = 1.0f;
	private int fadeDir = -1;
	
	public AudioClip animationsound;
	// Use this for initialization
	public virtual void Start () {
		StartCoroutine(AudioSound());
	
		
		GetComponent<AudioSource>().Play ();
		alpha = 1;
		StartCoroutine(fadeIn());
	}
		
		
		public virtual void Update(){
			
			// On Android the back key quits from the menu.
			if(Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape))
				Application.Quit();
			
				
			}
		
		
		public virtual void OnGUI(){
			
				alpha+=fadeDir*fadeSpeed*Time.deltaTime;
				alpha=Mathf.Clamp01(alpha);
				GUI.color = new Color(GUI.color.r,GUI.color.g,GUI.color.b,alpha);
				GUI.depth = (int)drawDepth;
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),fadeOutTexture);
			}
			
		
		
		//-----------------Coroutines-----------------
	public virtual IEnumerator fadeIn(){
		fadeDir = -1;
		yield return new WaitForSeconds(3);
		white.GetComponent<Rigidbody>().AddForce(new Vector3(1000,0,0));
	}
	
	public virtual IEnumerator fadeOut(){
		fadeDir = 1;
		yield return new WaitForSeconds(1);
		Destroy(gameObject);
	}
	public virtual void Credits(){
	
			GetComponent<Animation>().CrossFade ("Menu_camera_creditsRun", 0.2f);
		}
		
	
	public virtual IEnumerator AudioSound(){
		yield return new WaitForSeconds(0.5f);
		GetComponent<AudioSource>().PlayOneShot(animationsound);
	
	}	
}
