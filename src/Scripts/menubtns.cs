/*
 * Runs shoot controls on a GUI texture. Every frame a touch lies over the button it shows the
 * pressed texture and calls Force, and when that touch ends over the button it calls
 * FixedUpdateShoot. The static shootactive flag gates both calls for all instances, and mouse
 * release with btn_type shoot also calls Force.
 */
using UnityEngine;
[System.Serializable]
public class menubtns : MonoBehaviour {
	
	public string btn_type;
	public GUITexture  level_guitexture;
	public Texture2D[] level_tex2d;
	public AudioClip click_BtnSound;
	public whiteball whiteballforce;
	
	[System.NonSerialized]
	public static bool shootactive = true;
	
	public virtual void Start () {
	
		}
		
			public virtual void Update () {
				if ( Input.touchCount > 0){
					for (int i = 0; i < Input.touchCount; i++){
						Touch touch = Input.touches[i];

				
						// No phase check here, so Force repeats on each frame the finger stays on
						// the button.
						if(level_guitexture.HitTest(touch.position)){
							level_guitexture.texture = level_tex2d[1];
							if(shootactive)
								whiteballforce.Force();
							}
						
						if(touch.phase == TouchPhase.Ended){
							if(level_guitexture.HitTest (touch.position))
							{	if(shootactive)
									whiteballforce.FixedUpdateShoot();
							}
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
				
				if(btn_type == "force"){
					Debug.Log("force");					
				
				}
				else if(btn_type == "shoot"){
					if(shootactive){
							whiteballforce.Force();
						
						}
				
				}
			
			
			}
}
