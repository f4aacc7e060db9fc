/*
 * Handles what happens to an object ball on the table: it plays a click when it strikes another
 * ball, and when it drops into the collider named "abyss" it scores the pot for two-player 8-ball.
 * Scoring runs inside the OnTriggerEnter coroutine and leans on static state shared by every ball:
 * the group assignment, each player's pot count, the first-pot flag, and the whiteball turn and
 * sound flags. A pot either keeps or passes the turn, calls the cue ball's WhiteReset coroutine on
 * a foul, or shows a win banner and returns to "MainMenu" after three seconds.
 */
using System.Collections;
using UnityEngine;

public class otherBalls : MonoBehaviour {
	public AudioClip impact;
	public AudioClip pocket;
	public whiteball ball;
	/// <summary>
	/// Static, so the first pot of the game fixes the groups for all balls.
	/// </summary>
	public static bool first_time_ball_inpocket;
	/// <summary>
	/// True means player 1 owns the "ball_solid" group and player 2 the "ball_strip" group; false
	/// means the reverse.
	/// </summary>
	public static bool is_solid;
	/// <summary>
	/// Balls credited to player 1; counter2 does the same for player 2. Pocketing the 8-ball wins
	/// only once the shooter's counter is at least 7.
	/// </summary>
	public static int counter1;
	public static int counter2;
	public Button_Click_Listener button_click;
	public GUITexture foul;
	public GUITexture ballinhand;
	public GUITexture player1win;
	public GUITexture player2win;
	public AudioClip foulsound;
	public AudioClip goodshoot;
	/// <summary>
	/// While set, further pots do not flip the turn again.
	/// </summary>
	public static bool istriger;

	public void Start () {
	}

	public void Update () {
	}

	public void Awake () {
	}

	public void OnCollisionEnter (Collision other) {
		Rigidbody body = GetComponent<Rigidbody> ();
		// The clip volume is the larger of the x and z velocity components times 0.01, so a speed
		// of 50 on x gives a volume of 0.5.
		float volume = Mathf.Max (body.velocity.x, body.velocity.z);
		if (other.gameObject.tag == "ball_solid" || other.gameObject.tag == "ball_strip")
			GetComponent<AudioSource> ().PlayOneShot (impact, volume * 0.01f);
	}

	/// <summary>
	/// Unity runs this as a coroutine, which lets the 8-ball branches wait three seconds before
	/// loading the menu.
	/// </summary>
	public IEnumerator OnTriggerEnter (Collider other) {
		if (other.gameObject.name != "abyss")
			yield break;

		ball.solid.gameObject.SetActive (false);
		ball.strip.gameObject.SetActive (false);
		// Only the first pot while the flag is clear flips the turn, so every later check reads
		// the flipped value of is_firstplayer.
		if (!istriger) {
			istriger = true;
			whiteball.is_firstplayer = !whiteball.is_firstplayer;
			Debug.Log ("BALL" + whiteball.is_firstplayer);
		}
		GetComponent<AudioSource> ().PlayOneShot (pocket);
		// Needs a scene object named after this ball plus "_icon" that carries an Animation.
		GameObject.Find (gameObject.name + "_icon").GetComponent<Animation> ().Play ();

		// In one-player mode the ball still plays its sounds and icon animation and falls, but
		// nothing is scored.
		if (!Button_Click_Listener.is_Oneplayer) {
			string ballTag = GetComponent<Collider> ().tag;
			string ballName = GetComponent<Collider> ().name;

			// The first pot decides the groups. If it happens on player 1's turn, the potted group
			// goes to player 1. On player 2's turn, potting a solid sets is_solid false, so the
			// solids go to player 2.
			if (!first_time_ball_inpocket) {
				first_time_ball_inpocket = true;
				Debug.Log ("first_time_ball_inpocket" + first_time_ball_inpocket);
				// An 8-ball potted as the first ball loses the game for the player whose turn it
				// is.
				if (whiteball.is_firstplayer) {
					Debug.Log ("first_time is_firstplayer=" + whiteball.is_firstplayer);
					if (ballTag == "ball_solid") {
						PlayShotSound (goodshoot);
						is_solid = true;
						counter1++;
						Debug.Log ("ball_solid" + ballName);
						Debug.Log (" OnTriggerEnter is_solid" + is_solid);
					} else if (ballTag == "ball_strip") {
						PlayShotSound (goodshoot);
						is_solid = false;
						counter1++;
						Debug.Log ("ball_strip" + ballName);
						Debug.Log ("OnTriggerEnter is_solid" + is_solid);
					} else if (ballTag == "8ball") {
						Debug.Log ("ball_solid" + ballName);
						Debug.Log ("player 2 win the game");
						player2win.gameObject.SetActive (true);
						yield return new WaitForSeconds (3f);
						Application.LoadLevel ("MainMenu");
					}
				} else {
					whiteball.is_firstplayer = false;
					Debug.Log ("first_time is_firstplayer=" + whiteball.is_firstplayer);
					if (ballTag == "ball_solid") {
						PlayShotSound (goodshoot);
						is_solid = false;
						counter2++;
						Debug.Log ("ball_solid" + ballName);
						Debug.Log ("OnTriggerEnter is_solid" + is_solid);
					} else if (ballTag == "ball_strip") {
						PlayShotSound (goodshoot);
						is_solid = true;
						counter2++;
						Debug.Log ("ball_strip" + ballName);
						Debug.Log ("OnTriggerEnter is_solid" + is_solid);
					} else if (ballTag == "8ball") {
						Debug.Log ("player 1 win the game");
						player1win.gameObject.SetActive (true);
						Debug.Log ("ball_solid" + ballName);
						yield return new WaitForSeconds (3f);
						Application.LoadLevel ("MainMenu");
					}
				}
			} else {
				// Later pots are scored against the stored groups. Potting your own group adds to
				// your count and keeps the turn. Potting the other group credits the opponent,
				// passes the turn and resets the cue ball.
				Debug.Log ("next time is_firstplayer=" + whiteball.is_firstplayer);
				if (whiteball.is_firstplayer) {
					Debug.Log ("OnTriggerEnter is_solid" + is_solid);
					if (is_solid) {
						if (ballTag == "ball_solid") {
							PlayShotSound (goodshoot);
							counter1++;
							whiteball.is_firstplayer = true;
							Debug.Log ("player 1 counter = " + counter1);
						} else if (ballTag == "ball_strip") {
							counter2++;
							whiteball.is_firstplayer = false;
							Debug.Log ("player 2 counter = " + counter2);
							Debug.Log ("player 1 Foul");
							PlayShotSound (foulsound);
							StartCoroutine (ball.WhiteReset ());
						} else if (ballTag == "8ball") {
							// Potting the 8-ball early does not end in a foul; it hands the win to
							// the opponent.
							if (counter1 >= 7) {
								Debug.Log ("player 1 Win");
								player1win.gameObject.SetActive (true);
							} else {
								Debug.Log ("player 2 Win");
								player2win.gameObject.SetActive (true);
							}
							yield return new WaitForSeconds (3f);
							Application.LoadLevel ("MainMenu");
						}
					} else if (ballTag == "ball_solid") {
						counter2++;
						whiteball.is_firstplayer = false;
						Debug.Log ("player 1 Foul");
						PlayShotSound (foulsound);
						Debug.Log ("player 2 counter = " + counter2);
						StartCoroutine (ball.WhiteReset ());
					} else if (ballTag == "ball_strip") {
						PlayShotSound (goodshoot);
						counter1++;
						whiteball.is_firstplayer = true;
						Debug.Log ("player 1 counter = " + counter1);
					} else if (ballTag == "8ball") {
						if (counter1 >= 7) {
							Debug.Log ("player 1 Win");
							player1win.gameObject.SetActive (true);
							yield return new WaitForSeconds (3f);
							Application.LoadLevel ("MainMenu");
						} else {
							Debug.Log ("player 2 Win");
							player2win.gameObject.SetActive (true);
							yield return new WaitForSeconds (3f);
							Application.LoadLevel ("MainMenu");
						}
					}
				} else if (!is_solid) {
					if (ballTag == "ball_solid") {
						PlayShotSound (goodshoot);
						counter2++;
						whiteball.is_firstplayer = false;
						Debug.Log ("player 2 counter = " + counter2);
					} else if (ballTag == "ball_strip") {
						counter1++;
						whiteball.is_firstplayer = true;
						PlayShotSound (foulsound);
						Debug.Log ("player 2 Foul");
						StartCoroutine (ball.WhiteReset ());
					} else if (ballTag == "8ball") {
						if (counter2 >= 7) {
							Debug.Log ("player 2 Win");
							player2win.gameObject.SetActive (true);
							yield return new WaitForSeconds (3f);
							Application.LoadLevel ("MainMenu");
						} else {
							Debug.Log ("player 1 Win");
							player1win.gameObject.SetActive (true);
							yield return new WaitForSeconds (3f);
							Application.LoadLevel ("MainMenu");
						}
					}
				} else if (ballTag == "ball_solid") {
					counter1++;
					whiteball.is_firstplayer = true;
					Debug.Log ("player 2 Foul");
					PlayShotSound (foulsound);
					Debug.Log ("player 1 counter" + counter1);
					StartCoroutine (ball.WhiteReset ());
				} else if (ballTag == "ball_strip") {
					PlayShotSound (goodshoot);
					counter2++;
					whiteball.is_firstplayer = false;
					Debug.Log ("player 2 counter" + counter2);
				} else if (ballTag == "8ball") {
					if (counter2 >= 7) {
						player2win.gameObject.SetActive (true);
						Debug.Log ("player 2 Win");
					} else {
						player1win.gameObject.SetActive (true);
						Debug.Log ("player 1 Win");
					}
					yield return new WaitForSeconds (3f);
					Application.LoadLevel ("MainMenu");
				}
			}
		}

		// A potted ball gets mass 1 and a downward push so it sinks through the pocket.
		Rigidbody body = GetComponent<Rigidbody> ();
		body.mass = 1f;
		body.AddForce (new Vector3 (0f, -100f, 0f));
	}

	private void PlayShotSound (AudioClip clip) {
		// Both whiteball flags are set together, so only one shot sound plays until both are false
		// again.
		if (!whiteball.isgoodshootsound && !whiteball.isfoulsound) {
			GetComponent<AudioSource> ().PlayOneShot (clip);
			whiteball.isgoodshootsound = true;
			whiteball.isfoulsound = true;
		}
	}
}
