/// <summary>
/// Drives the cue ball through aiming, charging, striking, collision handling and ball-in-hand
/// placement. FixedUpdate calls Aim once the ball is at rest and no placement is running, which
/// sets enable. Force then builds cuestr, and the strike happens either in FixedUpdate's desktop
/// branch on Fire1 or through FixedUpdateShoot; both push the ball with AddForceAtPosition and
/// start CamZOom. In two-player mode, OnCollisionEnter judges the first object ball touched, flips
/// the static is_firstplayer and, on a foul, starts WhiteReset. Static flags are shared with
/// otherBalls, Button_Click_Listener and menubtns to coordinate turns, sounds and the shoot button.
/// </summary>
[System.Serializable]
public class whiteball : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Vertical scale of the GUI_strbar strength bar. Force lowers it by 0.02 per step, and
    /// FixedUpdateShoot puts it back to 0.4.
    /// </summary>
    public float strpos = 0.4f;
    public UnityEngine.Transform cam;
    public UnityEngine.GameObject camtop;
    public UnityEngine.GameObject cue;
    public UnityEngine.Transform cuehelp;
    public UnityEngine.Transform whitereset;
    /// <summary>
    /// cuex and cuey hold the cue's sideways and vertical offset, read from cuehelp when the shot
    /// fires. camx and camz hold the horizontal parts of the camera's forward vector, used to turn
    /// that sideways offset into world space.
    /// </summary>
    private float cuex;
    private float cuey;
    private float camx;
    private float camz;
    private float torquex;
    private float torquez;
    /// <summary>
    /// Shot force, raised in steps of 100 by Force up to 2000. A shot only fires while it is above
    /// zero, and it is zeroed after every shot.
    /// </summary>
    private int cuestr;
    private int cuestr1;
    public UnityEngine.GUITexture guibar;
    /// <summary>
    /// Set after a shot through FixedUpdateShoot. While it is true, Aim asks currentposition to
    /// reposition before showing the cue.
    /// </summary>
    public bool cueballhide;
    public MouseOrbit currentposition;
    public bool resetball;
    public UnityEngine.GUITexture cueballposition;
    public UnityEngine.AudioClip impact;
    public UnityEngine.AudioClip cuesound;
    public UnityEngine.AudioClip pocket;
    public UnityEngine.AudioClip border;
    public UnityEngine.AudioClip foul;
    public UnityEngine.AudioClip goodshoot;
    public otherBalls changeplayer;
    [System.NonSerialized]
    public static bool isfoulsound = false;
    [System.NonSerialized]
    public static bool isgoodshootsound = false;
    public UnityEngine.GameObject trigono;
    public UnityEngine.GUITexture player1;
    public UnityEngine.GUITexture player2;
    public UnityEngine.GUITexture strip;
    public UnityEngine.GUITexture solid;
    public UnityEngine.GUITexture ball8;
    public UnityEngine.GUITexture ballinhand;
    public UnityEngine.GUITexture foultexture;
    /// <summary>
    /// maxx and maxy are the mouse-driven cue offsets accumulated by CueAdjust. They are zeroed
    /// after each shot so the next aim starts centred.
    /// </summary>
    private float maxx;
    private float maxy;
    [System.NonSerialized]
    public static bool is_firstplayer = true;
    /// <summary>
    /// Armed by FixedUpdate whenever aiming becomes available, and cleared by the first judged
    /// contact, so only the first ball touched in a shot decides the turn or foul.
    /// </summary>
    public bool checkhitballfirst;
    private UnityEngine.LineRenderer lineRender;
    /// <summary>
    /// Becomes true in Aim and false when a shot fires. It gates firing and keeps FixedUpdate from
    /// calling Aim again every step.
    /// </summary>
    private bool enable;
    /// <summary>
    /// Update latches a Fire1 press, because GetButtonDown can be missed between physics steps. The
    /// desktop branch of FixedUpdate consumes the latch.
    /// </summary>
    private bool fire;
    [System.NonSerialized]
    public static bool iscollided = true;
    public Button_Click_Listener button_click;
    public menubtns button;
    [System.NonSerialized]
    public static bool touchondevice = true;
    public virtual void Start() {
        cuestr = 0;
        maxx = 0;
        maxy = 0;
        isfoulsound = false;
        isgoodshootsound = false;
        // One-player games hide the player and ball-group indicators.
        if (Button_Click_Listener.is_Oneplayer) {
            player1.active = false;
            player2.active = false;
            strip.active = false;
            solid.active = false;
        }
        lineRender = GetComponent<UnityEngine.LineRenderer>();
        lineRender.enabled = false;
        enable = false;
        // Hides the placement marker. While the marker's renderer is enabled, FixedUpdate will not
        // call Aim.
        whitereset.GetComponent<UnityEngine.Renderer>().enabled = false;
        cueballhide = false;
        UnityEngine.Debug.Log("Start  :" + is_firstplayer);
    }
    public virtual void Awake() {
        // Awake runs before Start, so the static collision flag is cleared before any script's
        // Start reads it.
        iscollided = false;
        UnityEngine.Debug.Log("Awake  :");
    }
    /// <summary>
    /// Strikes the ball the same way as the desktop branch of FixedUpdate, and also restores the
    /// strength bar and disables the shoot button. It uses the camx and camz that FixedUpdate keeps
    /// refreshing on mobile.
    /// </summary>
    public virtual void FixedUpdateShoot() {
        otherBalls.istriger = false;
        UnityEngine.Debug.Log("\tchangeplayer.istriger=" + otherBalls.istriger);
        isfoulsound = false;
        isgoodshootsound = false;
        enable = false;
        lineRender.enabled = false;
        cue.GetComponent<UnityEngine.Renderer>().enabled = false;
        cuehelp.GetComponent<UnityEngine.Renderer>().enabled = false;
        // Returns the cue to its rest offset of z 11.2, the same offset Aim gives cuehelp.
        cue.transform.localPosition = new UnityEngine.Vector3(0, 0, 11.2f);
        cueballhide = true;
        // The offsets are read before the force is applied, so the hit point reflects the last
        // CueAdjust.
        cuex = cuehelp.transform.localPosition.x;
        cuey = cuehelp.transform.localPosition.y;
        Button_Click_Listener.isZoom = true;
        StartCoroutine(CamZOom());
        // The push goes along cuehelp's right axis with magnitude cuestr, at a point offset from
        // the ball centre. The sideways offset lies along (camz, -camx), perpendicular to the
        // camera's view, and the vertical offset is cuey times 1.5, so off-centre hits add spin.
        // Example: camx 1, camz 0, cuex 0.2 and cuey -0.4 give an offset of (0, -0.6, -0.2).
        GetComponent<UnityEngine.Rigidbody>().AddForceAtPosition(cuehelp.transform.right * cuestr, transform.position + new UnityEngine.Vector3(cuex * camz, cuey * 1.5f, -cuex * camx));
        cuestr = 0;
        strpos = 0.4f;
        GetComponent<UnityEngine.AudioSource>().PlayOneShot(cuesound);
        maxx = 0;
        maxy = 0;
        // Resets the bar to its starting height of 0.4 and its screen y of 0.534, undoing the
        // shrinking and shifting done by Force.
        UnityEngine.GameObject.Find("GUI_strbar").transform.localScale = new UnityEngine.Vector3(0.04f, strpos, 1);
        UnityEngine.GameObject.Find("GUI_strbar").GetComponent<UnityEngine.GUITexture>().enabled = true;
        UnityEngine.Vector3 position = UnityEngine.GameObject.Find("GUI_strbar").transform.position;
        position.y = 0.534f;
        UnityEngine.GameObject.Find("GUI_strbar").transform.position = position;
        menubtns.shootactive = false;
    }
    public virtual void Update() {
        // A press counts only while aiming is enabled, some strength is charged and the game is
        // not paused (timeScale 0).
        if (UnityEngine.Input.GetButtonDown("Fire1") && enable && cuestr > 0 && UnityEngine.Time.timeScale > 0) fire = true;
    }
    public virtual void FixedUpdate() {
        // Aiming is offered only when not already aiming, the ball's velocity compares equal to
        // zero and no ball-in-hand placement is showing its marker.
        if (!enable && GetComponent<UnityEngine.Rigidbody>().velocity == UnityEngine.Vector3.zero && !whitereset.GetComponent<UnityEngine.Renderer>().enabled) {
            Aim();
            checkhitballfirst = true;
            menubtns.shootactive = true;
        }
        // The mouse-driven shot runs only off iPhone and Android. On those platforms this step
        // just keeps the camera direction current for FixedUpdateShoot.
        if (!IsMobile()) {
            if ((UnityEngine.Input.GetButtonDown("Fire1") || fire) && enable && cuestr > 0) {
                fire = false;
                otherBalls.istriger = false;
                // Per-shot flags are cleared before the force is applied, so collisions from this
                // shot are judged fresh.
                iscollided = false;
                isfoulsound = false;
                isgoodshootsound = false;
                enable = false;
                lineRender.enabled = false;
                cue.GetComponent<UnityEngine.Renderer>().enabled = false;
                cuehelp.GetComponent<UnityEngine.Renderer>().enabled = false;
                cue.transform.localPosition = new UnityEngine.Vector3(0, 0, 11.2f);
                cuex = cuehelp.transform.localPosition.x;
                cuey = cuehelp.transform.localPosition.y;
                // The camera direction is captured at the moment of firing, which fixes the frame
                // used for the sideways hit offset.
                camx = cam.forward.x;
                camz = cam.forward.z;
                Button_Click_Listener.isZoom = true;
                StartCoroutine(CamZOom());
                GetComponent<UnityEngine.Rigidbody>().AddForceAtPosition(cuehelp.transform.right * cuestr, transform.position + new UnityEngine.Vector3(cuex * camz, cuey * 1.5f, -cuex * camx));
                // Zeroing cuestr means the next shot must be charged again with Force.
                cuestr = 0;
                GetComponent<UnityEngine.AudioSource>().PlayOneShot(cuesound);
                maxx = 0;
                maxy = 0;
            }
        } else {
            camx = cam.forward.x;
            camz = cam.forward.z;
        }
    }
    public virtual void OnCollisionEnter(UnityEngine.Collision other) {
        // Sound volume is 0.2 times the larger of the x and z velocity components. Example: x 5
        // and z 2 give a volume of 1.0.
        float velocity = UnityEngine.Mathf.Max(GetComponent<UnityEngine.Rigidbody>().velocity.x, GetComponent<UnityEngine.Rigidbody>().velocity.z);
        if (other.gameObject.tag == "ball_solid" || other.gameObject.tag == "ball_strip" || other.gameObject.tag == "8ball") GetComponent<UnityEngine.AudioSource>().PlayOneShot(impact, velocity * 0.2f);
        if (other.gameObject.name == "borders") GetComponent<UnityEngine.AudioSource>().PlayOneShot(border, velocity * 0.2f);
        // Turn and foul rules apply only in two-player games.
        if (!Button_Click_Listener.is_Oneplayer) {
            // Any contact with an object ball marks this shot as having hit one.
            if (other.gameObject.tag == "ball_solid" || other.gameObject.tag == "ball_strip" || other.gameObject.tag == "8ball") iscollided = true;
            // Until otherBalls reports the first pocketed ball, groups are undecided, so the first
            // contact simply hands the turn over.
            if (!otherBalls.first_time_ball_inpocket && checkhitballfirst) {
                checkhitballfirst = false;
                if (is_firstplayer) {
                    is_firstplayer = false;
                    UnityEngine.Debug.Log("On Collision is_firstplayer = " + is_firstplayer);
                } else {
                    is_firstplayer = true;
                    UnityEngine.Debug.Log("On Collision is_firstplayer = " + is_firstplayer);
                }
            } else if (is_firstplayer)if (otherBalls.is_solid) {
                if (other.gameObject.tag == "ball_solid" && checkhitballfirst) {
                    checkhitballfirst = false;
                    is_firstplayer = false;
                    UnityEngine.Debug.Log("player 1 OK ball" + is_firstplayer);
                    UnityEngine.Debug.Log("ball_solid");
                }
                if (other.gameObject.tag == "ball_strip" && checkhitballfirst) {
                    UnityEngine.Debug.Log("ball_strip");
                    checkhitballfirst = false;
                    is_firstplayer = false;
                    if (!isgoodshootsound && !isfoulsound) {
                        // A foul plays its sound only if no foul or good-shot sound has played
                        // since the shot began, then marks both as played.
                        GetComponent<UnityEngine.AudioSource>().PlayOneShot(foul);
                        isgoodshootsound = true;
                        isfoulsound = true;
                    }
                    UnityEngine.Debug.Log("player 1 foul" + is_firstplayer);
                    // A foul gives the opponent ball in hand through WhiteReset.
                    StartCoroutine(WhiteReset());
                }
                if (other.gameObject.tag == "8ball" && checkhitballfirst) {
                    UnityEngine.Debug.Log("8ball");
                    checkhitballfirst = false;
                    is_firstplayer = false;
                    // counter1 at 7 makes the 8 ball a legal first contact for player one. Any
                    // other value makes it a foul.
                    if (otherBalls.counter1 != 7) {
                        if (!isgoodshootsound && !isfoulsound) {
                            GetComponent<UnityEngine.AudioSource>().PlayOneShot(foul);
                            isgoodshootsound = true;
                            isfoulsound = true;
                        }
                        UnityEngine.Debug.Log("player 1 foul" + is_firstplayer);
                        StartCoroutine(WhiteReset());
                    }
                }
            } else {
                if (other.gameObject.tag == "ball_solid" && checkhitballfirst) {
                    checkhitballfirst = false;
                    is_firstplayer = false;
                    UnityEngine.Debug.Log("player 1 Foul" + is_firstplayer);
                    if (!isgoodshootsound && !isfoulsound) {
                        GetComponent<UnityEngine.AudioSource>().PlayOneShot(foul);
                        isgoodshootsound = true;
                        isfoulsound = true;
                    }
                    UnityEngine.Debug.Log("ball_solid");
                    StartCoroutine(WhiteReset());
                }
                if (other.gameObject.tag == "ball_strip" && checkhitballfirst) {
                    UnityEngine.Debug.Log("ball_strip");
                    is_firstplayer = false;
                    checkhitballfirst = false;
                    UnityEngine.Debug.Log("player 1 OK ball" + is_firstplayer);
                }
                if (other.gameObject.tag == "8ball" && checkhitballfirst) {
                    UnityEngine.Debug.Log("8ball");
                    checkhitballfirst = false;
                    is_firstplayer = false;
                    if (otherBalls.counter1 != 7) {
                        if (!isgoodshootsound && !isfoulsound) {
                            GetComponent<UnityEngine.AudioSource>().PlayOneShot(foul);
                            isgoodshootsound = true;
                            isfoulsound = true;
                        }
                        UnityEngine.Debug.Log("player 1 foul" + is_firstplayer);
                        StartCoroutine(WhiteReset());
                    }
                }
            } else if (!otherBalls.is_solid) {
                if (other.gameObject.tag == "ball_solid" && checkhitballfirst) {
                    checkhitballfirst = false;
                    is_firstplayer = true;
                    UnityEngine.Debug.Log("player 2 OK ball" + is_firstplayer);
                    UnityEngine.Debug.Log("ball_solid");
                }
                if (other.gameObject.tag == "ball_strip" && checkhitballfirst) {
                    UnityEngine.Debug.Log("ball_strip");
                    checkhitballfirst = false;
                    is_firstplayer = true;
                    if (!isgoodshootsound && !isfoulsound) {
                        GetComponent<UnityEngine.AudioSource>().PlayOneShot(foul);
                        isgoodshootsound = true;
                        isfoulsound = true;
                    }
                    UnityEngine.Debug.Log("player 2 foul" + is_firstplayer);
                    StartCoroutine(WhiteReset());
                }
                if (other.gameObject.tag == "8ball" && checkhitballfirst) {
                    UnityEngine.Debug.Log("8ball");
                    checkhitballfirst = false;
                    is_firstplayer = true;
                    // For player two, the 8 ball is judged by counter2 in the same way.
                    if (otherBalls.counter2 != 7) {
                        if (!isgoodshootsound && !isfoulsound) {
                            GetComponent<UnityEngine.AudioSource>().PlayOneShot(foul);
                            isgoodshootsound = true;
                            isfoulsound = true;
                        }
                        UnityEngine.Debug.Log("player 2 foul" + is_firstplayer);
                        StartCoroutine(WhiteReset());
                    }
                }
            } else {
                if (other.gameObject.tag == "ball_solid" && checkhitballfirst) {
                    checkhitballfirst = false;
                    is_firstplayer = true;
                    if (!isgoodshootsound && !isfoulsound) {
                        GetComponent<UnityEngine.AudioSource>().PlayOneShot(foul);
                        isgoodshootsound = true;
                        isfoulsound = true;
                    }
                    UnityEngine.Debug.Log("player 2 foul " + is_firstplayer);
                    UnityEngine.Debug.Log("ball_solid");
                    StartCoroutine(WhiteReset());
                }
                if (other.gameObject.tag == "ball_strip" && checkhitballfirst) {
                    UnityEngine.Debug.Log("ball_strip");
                    checkhitballfirst = false;
                    is_firstplayer = true;
                    UnityEngine.Debug.Log("player 2 OK ball" + is_firstplayer);
                }
                if (other.gameObject.tag == "8ball" && checkhitballfirst) {
                    UnityEngine.Debug.Log("8ball");
                    checkhitballfirst = false;
                    // Here the turn is handed to player one only when the 8 ball contact is a
                    // foul.
                    if (otherBalls.counter2 != 7) {
                        if (!isgoodshootsound && !isfoulsound) {
                            GetComponent<UnityEngine.AudioSource>().PlayOneShot(foul);
                            isgoodshootsound = true;
                            isfoulsound = true;
                        }
                        is_firstplayer = true;
                        UnityEngine.Debug.Log("player 2 foul" + is_firstplayer);
                        StartCoroutine(WhiteReset());
                    }
                }
            }
        }
    }
    public virtual void OnTriggerEnter(UnityEngine.Collider other) {
        // Leaving the table, by entering the abyss or room trigger, counts as a scratch and starts
        // ball in hand.
        if (other.gameObject.name == "abyss") {
            StartCoroutine(WhiteReset());
            UnityEngine.Debug.Log("white ball");
        }
        if (other.gameObject.name == "room") {
            StartCoroutine(WhiteReset());
            UnityEngine.Debug.Log("white ball");
        }
        // Entering any trigger also adds a downward push of 100.
        GetComponent<UnityEngine.Rigidbody>().AddForce(new UnityEngine.Vector3(0, -100, 0));
    }
    /// <summary>
    /// Raises the camera 0.15 above where it is when the shot fires. Each frame Lerp moves it by
    /// the fraction deltaTime of the remaining gap, and the loop stops once the gap is 0.1 or less,
    /// after roughly a third of the rise. It then clears isZoom.
    /// </summary>
    public virtual System.Collections.IEnumerator CamZOom() {
        float offsetpos = 0.1f;
        UnityEngine.Vector3 destpos = button_click.CamTransform.position + new UnityEngine.Vector3(0, 0.15f, 0);
        while (UnityEngine.Mathf.Abs(button_click.CamTransform.position.y - destpos.y) > offsetpos) {
            button_click.CamTransform.position = UnityEngine.Vector3.Lerp(button_click.CamTransform.position, destpos, UnityEngine.Time.deltaTime);
            yield return null;
        }
        Button_Click_Listener.isZoom = false;
    }
    /// <summary>
    /// Gives ball in hand. The top camera fills the screen, the marker follows mouse deltas on x
    /// and z, and the ball is teleported onto the marker each frame. Desktop ends the loop on
    /// Fire1, mobile on a finished touch. Velocities are zeroed, the marker is hidden and, after
    /// one second, the cue reappears.
    /// </summary>
    public virtual System.Collections.IEnumerator WhiteReset() {
        if (!IsMobile()) {
            GetComponent<UnityEngine.AudioSource>().PlayOneShot(pocket);
            GetComponent<UnityEngine.Rigidbody>().angularVelocity = new UnityEngine.Vector3(0, 0, 0);
            // Showing the marker also stops FixedUpdate from calling Aim during placement.
            whitereset.GetComponent<UnityEngine.Renderer>().enabled = true;
            cue.GetComponent<UnityEngine.Renderer>().enabled = false;
            cuehelp.GetComponent<UnityEngine.Renderer>().enabled = false;
            while (!UnityEngine.Input.GetButtonDown("Fire1")) {
                camtop.GetComponent<UnityEngine.Camera>().rect = new UnityEngine.Rect(0, 0, 1, 1);
                whitereset.position = whitereset.position + new UnityEngine.Vector3(UnityEngine.Input.GetAxis("Mouse X"), 0, UnityEngine.Input.GetAxis("Mouse Y"));
                UnityEngine.Vector3 position = whitereset.position;
                // Placement stays within x -11.6 to 17 and z -16.2 to -2.4. For example, a marker
                // dragged to x 20 is held at 17.
                position.x = UnityEngine.Mathf.Clamp(position.x, -11.6f, 17);
                position.z = UnityEngine.Mathf.Clamp(position.z, -16.2f, -2.4f);
                whitereset.position = position;
                transform.position = whitereset.position;
                ballinhand.active = true;
                foultexture.active = true;
                yield return null;
            }
            ballinhand.active = false;
            foultexture.active = false;
            GetComponent<UnityEngine.Rigidbody>().velocity = new UnityEngine.Vector3(0, 0, 0);
            GetComponent<UnityEngine.Rigidbody>().angularVelocity = new UnityEngine.Vector3(0, 0, 0);
            whitereset.GetComponent<UnityEngine.Renderer>().enabled = false;
            // The one-second pause lets the ball settle before the cue is shown again.
            yield return new UnityEngine.WaitForSeconds(1);
        }
        else {
            // Only the mobile branch sets resetball, and nothing in this method clears it.
            resetball = true;
            GetComponent<UnityEngine.AudioSource>().PlayOneShot(pocket);
            GetComponent<UnityEngine.Rigidbody>().angularVelocity = new UnityEngine.Vector3(0, 0, 0);
            whitereset.GetComponent<UnityEngine.Renderer>().enabled = true;
            cue.GetComponent<UnityEngine.Renderer>().enabled = false;
            cuehelp.GetComponent<UnityEngine.Renderer>().enabled = false;
            // The flag is forced true so a touch that ended earlier cannot end placement at once.
            touchondevice = true;
            while (touchondevice) {
                camtop.GetComponent<UnityEngine.Camera>().rect = new UnityEngine.Rect(0, 0, 1, 1);
                whitereset.position = whitereset.position + new UnityEngine.Vector3(UnityEngine.Input.GetAxis("Mouse X"), 0, UnityEngine.Input.GetAxis("Mouse Y"));
                UnityEngine.Vector3 position = whitereset.position;
                position.x = UnityEngine.Mathf.Clamp(position.x, -11.6f, 17);
                position.z = UnityEngine.Mathf.Clamp(position.z, -16.2f, -2.4f);
                whitereset.position = position;
                transform.position = whitereset.position;
                ballinhand.active = true;
                foultexture.active = true;
                yield return null;
                // The check comes after the yield, so at least one frame of dragging runs before a
                // lifted touch ends placement.
                if (System.Array.Exists(UnityEngine.Input.touches, touch => touch.phase == UnityEngine.TouchPhase.Ended)) touchondevice = false;
            }
            ballinhand.active = false;
            foultexture.active = false;
            GetComponent<UnityEngine.Rigidbody>().velocity = new UnityEngine.Vector3(0, 0, 0);
            GetComponent<UnityEngine.Rigidbody>().angularVelocity = new UnityEngine.Vector3(0, 0, 0);
            whitereset.GetComponent<UnityEngine.Renderer>().enabled = false;
            yield return new UnityEngine.WaitForSeconds(1);
        }
        // Both branches end here, showing the cue and its guide again.
        cue.GetComponent<UnityEngine.Renderer>().enabled = true;
        cuehelp.GetComponent<UnityEngine.Renderer>().enabled = true;
    }
    /// <summary>
    /// Adds mouse deltas to maxx, clamped to -0.4..0.4, and to maxy, clamped to -0.4..0.2, and
    /// moves both cue and cuehelp to those local x and y values. It also writes the y component of
    /// cuehelp's rotation as 0.708 plus half of maxx, so maxx 0.4 gives 0.908. The resulting
    /// cuehelp offsets become cuex and cuey when the shot fires.
    /// </summary>
    public virtual void CueAdjust() {
        maxx = UnityEngine.Mathf.Clamp(maxx + UnityEngine.Input.GetAxis("Mouse X"), -0.4f, 0.4f);
        maxy = UnityEngine.Mathf.Clamp(maxy + UnityEngine.Input.GetAxis("Mouse Y"), -0.4f, 0.2f);
        {
            UnityEngine.Vector3 position = cue.transform.localPosition;
            position.x = maxx;
            position.y = maxy;
            cue.transform.localPosition = position;
        }
        {
            UnityEngine.Vector3 position = cuehelp.localPosition;
            position.x = maxx;
            position.y = maxy;
            cuehelp.localPosition = position;
        }
        {
            UnityEngine.Quaternion rotation = cuehelp.localRotation;
            rotation.y = 0.708f + maxx * 0.5f;
            cuehelp.localRotation = rotation;
        }
    }
    /// <summary>
    /// Prepares a new aim: shows the cue and guide, and places cuehelp at its rest offset with a
    /// 270 degree yaw. Setting enable keeps FixedUpdate from repeating this until the next shot.
    /// </summary>
    public virtual void Aim() {
        // After a shot through FixedUpdateShoot, currentposition is asked to reposition first.
        if (cueballhide) currentposition.BallPositoin();
        transform.eulerAngles = new UnityEngine.Vector3(0, cam.rotation.y, 0);
        cue.GetComponent<UnityEngine.Renderer>().enabled = true;
        cuehelp.GetComponent<UnityEngine.Renderer>().enabled = true;
        cuehelp.localPosition = new UnityEngine.Vector3(0, 0, 11.2f);
        cuehelp.localEulerAngles = new UnityEngine.Vector3(0, 270, 0);
        enable = true;
    }
    /// <summary>
    /// Starts a new rack. It resets the shared group, turn and counter state, moves the fifteen
    /// balls found by the names "1" to "15" into a triangle at height 1.7 and plays the trigono
    /// animation. It stops the cue ball, drops it at (-7.9, 4.5, -9.2) and lays out the ball icons.
    /// The cue returns after one second.
    /// </summary>
    public virtual System.Collections.IEnumerator Restart() {
        otherBalls.first_time_ball_inpocket = false;
        solid.active = false;
        strip.active = false;
        is_firstplayer = true;
        otherBalls.is_solid = true;
        otherBalls.counter1 = 0;
        otherBalls.counter2 = 0;
        cue.GetComponent<UnityEngine.Renderer>().enabled = false;
        cuehelp.GetComponent<UnityEngine.Renderer>().enabled = false;
        UnityEngine.GameObject.Find("1").transform.position = new UnityEngine.Vector3(6.5f, 1.7f, -9.2f);
        UnityEngine.GameObject.Find("2").transform.position = new UnityEngine.Vector3(7.3f, 1.7f, -9.7f);
        UnityEngine.GameObject.Find("3").transform.position = new UnityEngine.Vector3(7.3f, 1.7f, -8.7f);
        UnityEngine.GameObject.Find("4").transform.position = new UnityEngine.Vector3(8.2f, 1.7f, -10.2f);
        UnityEngine.GameObject.Find("5").transform.position = new UnityEngine.Vector3(8.2f, 1.7f, -9.2f);
        UnityEngine.GameObject.Find("6").transform.position = new UnityEngine.Vector3(8.2f, 1.7f, -8.2f);
        UnityEngine.GameObject.Find("7").transform.position = new UnityEngine.Vector3(9.1f, 1.7f, -10.7f);
        UnityEngine.GameObject.Find("8").transform.position = new UnityEngine.Vector3(9.1f, 1.7f, -9.7f);
        UnityEngine.GameObject.Find("9").transform.position = new UnityEngine.Vector3(9.1f, 1.7f, -8.7f);
        UnityEngine.GameObject.Find("10").transform.position = new UnityEngine.Vector3(9f, 1.7f, -7.7f);
        UnityEngine.GameObject.Find("11").transform.position = new UnityEngine.Vector3(10f, 1.7f, -11.2f);
        UnityEngine.GameObject.Find("12").transform.position = new UnityEngine.Vector3(10f, 1.7f, -10.2f);
        UnityEngine.GameObject.Find("13").transform.position = new UnityEngine.Vector3(10f, 1.7f, -9.2f);
        UnityEngine.GameObject.Find("14").transform.position = new UnityEngine.Vector3(10f, 1.7f, -8.2f);
        UnityEngine.GameObject.Find("15").transform.position = new UnityEngine.Vector3(10f, 1.7f, -7.2f);
        trigono.GetComponent<UnityEngine.Animation>().Play();
        GetComponent<UnityEngine.Rigidbody>().velocity = new UnityEngine.Vector3(0, 0, 0);
        GetComponent<UnityEngine.Rigidbody>().angularVelocity = new UnityEngine.Vector3(0, 0, 0);
        transform.position = new UnityEngine.Vector3(-7.9f, 4.5f, -9.2f);
        // xpos grows before each use, so icon i sits at x = 0.225 + 0.038 × i: 0.263 for ball 1
        // and 0.795 for ball 15, all at y 0.95.
        float xpos = 0.225f;
        int i = 1;
        while (i <= 15) {
            xpos += 0.038f;
            UnityEngine.GameObject.Find(i + "_icon").transform.localScale = new UnityEngine.Vector3(0.04f, 0.065f, 1);
            UnityEngine.GameObject.Find(i + "_icon").GetComponent<UnityEngine.GUITexture>().enabled = true;
            UnityEngine.Vector3 position = UnityEngine.GameObject.Find(i + "_icon").transform.position;
            position.x = xpos;
            position.y = 0.95f;
            UnityEngine.GameObject.Find(i + "_icon").transform.position = position;
            i++;
        }
        yield return new UnityEngine.WaitForSeconds(1);
        cue.GetComponent<UnityEngine.Renderer>().enabled = true;
        cuehelp.GetComponent<UnityEngine.Renderer>().enabled = true;
    }
    /// <summary>
    /// Each call below 2000 adds 100 to cuestr, draws the cue back 0.1 along its local x, shrinks
    /// the bar scale by 0.02 and lowers the bar by 0.009. Twenty calls take cuestr from 0 to 2000
    /// and strpos from 0.4 to 0.
    /// </summary>
    public virtual void Force() {
        if (cuestr < 2000) {
            UnityEngine.Debug.Log("strpos1" + strpos);
            strpos -= 0.02f;
            cuestr += 100;
            cue.transform.Translate(-0.1f, 0, 0);
            UnityEngine.GameObject.Find("GUI_strbar").GetComponent<UnityEngine.GUITexture>().enabled = true;
            UnityEngine.GameObject.Find("GUI_strbar").transform.localScale = new UnityEngine.Vector3(0.04f, strpos, 0);
            UnityEngine.Vector3 position = UnityEngine.GameObject.Find("GUI_strbar").transform.position;
            position.y -= 0.009f;
            UnityEngine.GameObject.Find("GUI_strbar").transform.position = position;
        }
    }
    /// <summary>
    /// True only for iPhone and Android players, so the editor and desktop builds take the mouse
    /// and Fire1 paths.
    /// </summary>
    public virtual bool IsMobile() {
        bool mobile = UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer;
        if (!mobile) {
            mobile = UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android;
        }
        return mobile;
    }
}
