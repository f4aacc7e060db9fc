/*
 * Gives a GUI texture button its pressed look and click sound, and on mouse release runs the
 * action picked by the btn_type string. Touch input only swaps textures and plays the click, while
 * the mouse path swaps on enter and exit and then acts. The actions load scenes, open a store
 * page, restart through the whiteball component, and pause or resume by setting Time.timeScale,
 * toggling the pause window and messaging music and ad objects found by name. The static flags
 * ispause, isZoom and is_Oneplayer are shared by every instance and keep their values across scene
 * loads.
 */
using UnityEngine;

[System.Serializable]
public class Button_Click_Listener : MonoBehaviour {
	
	public string btn_type;
	public GUITexture  level_guitexture;
	public Texture2D[] level_tex2d;
	public AudioClip click_BtnSound;
	public whiteball whiteballforce;
	public GameObject onpause_guiwindow;
	public Transform CamTransform;
	/// <summary>
	/// Shared by all instances, so the pause, resume, retry and main menu buttons all read or clear
	/// the same flag.
	/// </summary>
	[System.NonSerialized]
	public static bool ispause = false;
	[System.NonSerialized]
	public static bool isZoom = false;
	[System.NonSerialized]
	public static bool is_Oneplayer = true;
	[System.NonSerialized]
	public static bool isMusicOn = true;

	// Use this for initialization
	public virtual void Start () {
		// Only the pause button clears the flag on start, so a pause left set before a scene load
		// is reset once that button wakes.
		if(btn_type == "pause")
			ispause = false;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if ( Input.touchCount > 0){
			for (int i = 0; i < Input.touchCount; i++){
				Touch touch = Input.touches[i];
				// The pressed texture and click need the touch to begin inside the button.
				if(touch.phase == TouchPhase.Began && level_guitexture.HitTest(touch.position)){
					GetComponent<AudioSource>().PlayOneShot(click_BtnSound);	
					level_guitexture.texture = level_tex2d[1];
				}			
				// A touch ending anywhere restores the normal texture, even one that began
				// elsewhere.
				if(touch.phase == TouchPhase.Ended){
					level_guitexture.texture = level_tex2d[0];
					
				}		
			}
		}
	}
	
	public virtual void OnMouseEnter () {
		level_guitexture.texture = level_tex2d[1];
	}		
	
	public virtual void OnMouseExit () {
		level_guitexture.texture = level_tex2d[0];
	}		
	
	public virtual void OnMouseUp () {
		buttonAction();
	}
	public virtual void buttonAction(){
		
		if(btn_type == "restart")
								StartCoroutine(whiteballforce.Restart());
		else if(btn_type == "practice") {
			is_Oneplayer=true;
			Application.LoadLevel("game");
		}
		else if(btn_type == "2player") {
			is_Oneplayer=false;
			Application.LoadLevel("game");
		}
		else if(btn_type == "more") {
			
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.billiards");
		}	
		else if(btn_type == "retry"){
			// Retry restores normal time first, since a pause left timeScale at 0.
			Time.timeScale = 1;
			GameObject.Find("AdmobVNTISInterstitialObject").SendMessage("initializeInterstitial");
			whiteballforce.StartCoroutine(whiteballforce.Restart());
			onpause_guiwindow.SetActiveRecursively(false);
			ispause = false;
			GameObject.Find("GameMusic").SendMessage("GameMusicOn");
		}
		
		else if(btn_type == "pause"){
			// The pause button toggles: a second press undoes the first by restoring time, hiding
			// the window and restarting the game music.
			if(ispause){
				Time.timeScale = 1;
				onpause_guiwindow.SetActiveRecursively(false);
				ispause = false;
				
				GameObject.Find("GameMusic").SendMessage("GameMusicOn");
							} 
			else{
				ispause = true;
				Time.timeScale = 0;
				GameObject.Find("AdmobVNTISInterstitialObject").SendMessage("initializeInterstitial");
				onpause_guiwindow.SetActiveRecursively(true);
				GameObject.Find("pause dialog/mainmenu").SendMessage("PlayAnimation");
				GameObject.Find("GameMusic").SendMessage("GameMusicOff");
			}
		} 
		else if(btn_type == "resume"){
			Time.timeScale = 1;
			GameObject.Find("GameMusic").SendMessage("GameMusicOn");
	
			onpause_guiwindow.SetActiveRecursively(false);
			ispause = false;
		} 
		else if(btn_type == "mainmenu"){
			Time.timeScale = 1;
			Application.LoadLevel("MainMenu");
				GameObject.Find("AdmobVNTISInterstitialObject").SendMessage("initializeInterstitial");
	
			onpause_guiwindow.SetActiveRecursively(false);
		}
	
		else if(btn_type == "camtop"){
			// Both branches play the same slide animation and start the CamZOom coroutine; only
			// the isZoom flag differs.
			if(isZoom){
			
			isZoom = false;
				GetComponent<Animation>().Play("camviewslide");
				StartCoroutine(whiteballforce.CamZOom());
				
				}else{
				isZoom = true;
				GetComponent<Animation>().Play("camviewslide");
				StartCoroutine(whiteballforce.CamZOom());
				
							}
		}
		
	}
	public virtual bool IsMobile () {
		bool b=false;
		b=Application.platform ==  RuntimePlatform.IPhonePlayer;
		if(b==false)
			b=Application.platform ==  RuntimePlatform.Android;
		return b;
	}
}
