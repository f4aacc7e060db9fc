/*
 * Orbits the camera around a target at a fixed distance, turning pointer axis deltas into yaw x
 * and pitch y, with pitch clamped to yMinLimit..yMaxLimit. Awake places the camera at once; Start
 * then reloads the angles from the resulting rotation and starts game music. In FixedUpdate, touch
 * drags over the GUI texture rotate the view, while off mobile holding Fire2 calls CueAdjust
 * instead and otherwise the mouse orbits.
 */
using UnityEngine;
 
[System.Serializable]
[AddComponentMenu("Camera-Control/Mouse Orbit")]
public class MouseOrbit : MonoBehaviour {
 
	public Transform target;
	public float distance = 100.0f;
	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;

	public int yMinLimit = -20;
	public int yMaxLimit = 80;

	private float x  = 0.0f;
	private float y  = 0.0f;
	public GUITexture level_guitexture;
	public whiteball cueadust;
	public int ScreenHeight = Screen.height;
	public int ScreenWidth = Screen.width/6;

	
	public virtual void Start () {
		var angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;

		GameObject.Find("GameMusic").SendMessage("GameMusicOn");

 
		// Make the rigid body not change rotation
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
	}
	public virtual void Awake () {
	
	
		BallPositoin();
	}
 
	public virtual void Update () {
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape))
			Application.LoadLevel("MainMenu");
			
	}
	
	public virtual void FixedUpdate() {
		if(target) {
			
			if ( Input.touchCount > 0){
				for (int i = 0; i < Input.touchCount; i++){
					Touch touch = Input.touches[i];
			
					if (touch.phase == TouchPhase.Moved && level_guitexture.HitTest(touch.position)){
						// Axis delta times speed times 0.02: a Mouse X of 1 at xSpeed 250 adds 5
						// degrees of yaw.
						x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
						y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
						Debug.Log("x :"+""+x+", y :"+y);
						y = ClampAngle(y, yMinLimit, yMaxLimit);
				
						var rotation = Quaternion.Euler(y, x, 0);
						// Rotating a point distance units behind the origin puts the camera on a
						// sphere around the target, facing it; with no rotation and distance 100
						// it sits 100 units back on z.
						var position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;
				
						transform.rotation = rotation;
						transform.position = position;
					}
				}
			}
			
			if(!IsMobile() && Input.GetButton("Fire2"))
				cueadust.CueAdjust();
			else if(!IsMobile())
				BallPositoin();
		}		
	}

	/// <summary>
	/// Wraps once by 360, then clamps: 400 becomes 40, which stays 40 between -20 and 80.
	/// </summary>
	public static float ClampAngle(float angle,float min,float max) {
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
	
	public virtual bool IsMobile () {
		bool b=false;
		
		b=Application.platform ==  RuntimePlatform.IPhonePlayer;
		
		if(b==false)
			b=Application.platform ==  RuntimePlatform.Android;
		return b;
	}	

	public virtual void BallPositoin () {
	
		x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
		y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
				
			
		y = ClampAngle(y, yMinLimit, yMaxLimit);
		
		var rotation = Quaternion.Euler(y, x, 0);
		var position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;
		
		transform.rotation = rotation;
		transform.position = position;
	}

}
