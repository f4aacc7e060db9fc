// The host's part of the scenes "MainMenu" and "game" (scene files are not written): their objects, as the scripts find and wire them.
// Clips, textures and animations are named blank objects; a GUITexture's place is in parts of the screen.
using UnityEngine;

public static class Scenes {

	public static void Register () {
		// Engine.LoadLevel calls these builders while its loading flag is set, so nothing built
		// here prints a line.
		Engine.levels["MainMenu"] = MainMenu;
		Engine.levels["game"] = Game;
	}

	public static void MainMenu () {
		Make("Music").AddComponent<Music>();
		// The GUITexture is centred at 92% of the screen's width and 90% of its height with the
		// default size 0.1 by 0.1; on the 800 by 480 screen, HitTest accepts x within 736 ± 40
		// pixels and y within 432 ± 24.
		GUITexture icon = Gui("sound", 0.92f, 0.9f);
		MenuSound1 sound = icon.gameObject.AddComponent<MenuSound1>();
		sound.menuSound = icon;
		// Each pair holds the texture of that name and its "_hover" texture.
		sound.Sound_tex_on = new[] { Tex("sound_on"), Tex("sound_on_hover") };
		sound.Sound_tex_off = new[] { Tex("sound_off"), Tex("sound_off_hover") };
		sound.click = Clip("click");
		icon.gameObject.AddComponent<AudioSource>();

		GameObject cam = Make("Main Camera");
		menu intro = cam.AddComponent<menu>();
		// The menu scene has its own "white" object, given a Rigidbody but no whiteball script.
		intro.white = Make("white");
		intro.white.AddComponent<Rigidbody>();
		intro.fadeOutTexture = Tex("black");
		intro.animationsound = Clip("animationsound");
		cam.AddComponent<AudioSource>().clip = Clip("menu sound");
		cam.AddComponent<Animation>();

		GameObject logo = Make("logo");
		logo.AddComponent<LogoAnimation>();
		logo.AddComponent<Animation>();
		Make("credits").AddComponent<creditsButton>().menucam = cam;
		Button("practice", 0.5f, 0.55f);
		Button("2player", 0.5f, 0.4f);
		Button("more", 0.5f, 0.25f);
		GameObject music = Make("MainMenuMusic");
		music.AddComponent<MainMenuMusic>();
		music.AddComponent<AudioSource>().clip = Clip("menu music");
	}

	public static void Game () {
		GameObject white = Make("white");
		whiteball ball = white.AddComponent<whiteball>();
		white.AddComponent<Rigidbody>();
		white.AddComponent<AudioSource>();
		white.AddComponent<LineRenderer>();
		white.AddComponent<Collider>();

		GameObject cam = Make("Main Camera");
		MouseOrbit orbit = cam.AddComponent<MouseOrbit>();
		// Disabled, the orbit gets neither Start nor Update from the engine until something
		// enables it; the engine's Wake and Each skip scripts that are not enabled.
		orbit.enabled = false;
		orbit.target = white.transform;
		orbit.distance = 12;
		orbit.cueadust = ball;
		orbit.level_guitexture = Gui("touchpad", 0.4f, 0.5f, 0.8f, 1);
		Make("StartGame").AddComponent<StartGame>().cam = cam;
		GameObject top = Make("Top Camera");
		top.AddComponent<Camera>();

		ball.cam = cam.transform;
		ball.camtop = top;
		ball.cue = Make("cue", cam);
		ball.cue.AddComponent<Renderer>();
		ball.cuehelp = Make("cuehelp", cam).transform;
		ball.cuehelp.gameObject.AddComponent<Renderer>();
		ball.whitereset = Make("whitereset").transform;
		ball.whitereset.position = new Vector3(-7.9f, 1.7f, -9.2f);
		ball.whitereset.gameObject.AddComponent<Renderer>();
		ball.trigono = Make("trigono");
		// The named clip gives Animation.Play() without an argument a name to play; the stub's
		// Play() reads clip.name, so an Animation with no clip would throw there.
		ball.trigono.AddComponent<Animation>().clip = new AnimationClip { name = "trigono" };
		ball.currentposition = orbit;
		ball.player1 = Gui("player1");
		ball.player2 = Gui("player2");
		ball.strip = Gui("strip");
		ball.solid = Gui("solid");
		ball.ball8 = Gui("ball8");
		ball.ballinhand = Gui("ballinhand", active: false);
		ball.foultexture = Gui("foul", active: false);
		ball.impact = Clip("impact");
		ball.cuesound = Clip("cuesound");
		ball.pocket = Clip("pocket");
		ball.border = Clip("border");
		ball.foul = Clip("foul");
		ball.goodshoot = Clip("goodshoot");

		// Built once outside the loop so all fifteen balls share the same two win textures.
		GUITexture player1win = Gui("player1win", active: false), player2win = Gui("player2win", active: false);
		for (int i = 1; i <= 15; i++) {
			GameObject o = Make(i.ToString());
			// Balls 1 to 7 are "ball_solid", 8 is "8ball", and 9 to 15 are "ball_strip"; for
			// example, i = 12 gives "ball_strip".
			o.tag = i < 8 ? "ball_solid" : i == 8 ? "8ball" : "ball_strip";
			otherBalls other = o.AddComponent<otherBalls>();
			o.AddComponent<Rigidbody>();
			o.AddComponent<AudioSource>();
			o.AddComponent<Collider>();
			other.ball = ball;
			other.impact = ball.impact;
			other.pocket = ball.pocket;
			other.foulsound = ball.foul;
			other.goodshoot = ball.goodshoot;
			other.player1win = player1win;
			other.player2win = player2win;
			// Integer and string concatenation gives names such as "12_icon".
			Gui(i + "_icon").gameObject.AddComponent<Animation>().clip = new AnimationClip { name = "iconslide" };
		}
		Gui("GUI_strbar", 0.95f, 0.534f, 0.04f, 0.4f);
		GameObject music = Make("GameMusic");
		music.AddComponent<GameMusic>();
		music.AddComponent<AudioSource>().clip = Clip("game music");
		Make("AdmobVNTISInterstitialObject").AddComponent<AdmobVNTISInterstitial>();

		GameObject dialog = Make("pause dialog");
		// These three buttons are parented to the dialog, so the recursive deactivation below
		// hides them with it; that deactivation must come after they are made.
		Button("resume", 0.5f, 0.6f, ball, dialog, dialog);
		Button("retry", 0.5f, 0.45f, ball, dialog, dialog);
		GameObject mainmenu = Button("mainmenu", 0.5f, 0.3f, ball, dialog, dialog).gameObject;
		mainmenu.AddComponent<playAnimationPause>();
		mainmenu.AddComponent<Animation>();
		dialog.SetActiveRecursively(false);
		// Pause, restart and camtop are passed the dialog but are not its children, so they stay
		// active.
		Button("pause", 0.05f, 0.92f, ball, dialog);
		Button("restart", 0.15f, 0.92f, ball, dialog);
		ball.button_click = Button("camtop", 0.25f, 0.92f, ball, dialog);
		ball.button_click.CamTransform = top.transform;
		ball.button_click.gameObject.AddComponent<Animation>();

		GUITexture shoot = Gui("shoot", 0.92f, 0.2f, 0.12f, 0.2f);
		ball.button = shoot.gameObject.AddComponent<menubtns>();
		ball.button.btn_type = "shoot";
		ball.button.level_guitexture = shoot;
		// The cast holds because Gui always assigns a Texture2D made by Tex.
		ball.button.level_tex2d = new[] { (Texture2D)shoot.texture, Tex("shoot_hover") };
		ball.button.whiteballforce = ball;

		foreach (string name in new[] { "abyss", "room", "borders" })
			Make(name).AddComponent<Collider>();
		VictorySound victory = Make("VictorySound").AddComponent<VictorySound>();
		victory.audioVictory = Clip("victory");
		victory.audioDefeat = Clip("defeat");
		victory.gameObject.AddComponent<AudioSource>();
		Make("triger").AddComponent<triger>().gameObject.AddComponent<Collider>();
		GameObject players = Make("players");
		players.AddComponent<players>();
		players.AddComponent<Rigidbody>();
		GameObject sphere = Make("sphere");
		sphere.tag = "sphere_tag";
		sphere.AddComponent<Collider>();
	}

	/// <summary>
	/// A null parent leaves the object at the root.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null) {
		GameObject o = new GameObject(name);
		o.transform.parent = parent?.transform;
		return o;
	}

	/// <summary>
	/// x and y are the centre and width and height the size, all as fractions of the screen; the
	/// texture takes the object's own name, and active false deactivates the object after it is set
	/// up.
	/// </summary>
	static GUITexture Gui (string name, float x = 0.5f, float y = 0.5f, float width = 0.1f, float height = 0.1f, GameObject parent = null, bool active = true) {
		GUITexture g = Make(name, parent).AddComponent<GUITexture>();
		g.transform.position = new Vector3(x, y, 0);
		g.transform.localScale = new Vector3(width, height, 1);
		g.texture = Tex(name);
		g.gameObject.SetActive(active);
		return g;
	}

	/// <summary>
	/// Menu buttons leave ball and dialog null; each button gets a 0.2 by 0.1 size, a fresh "button
	/// click" clip and its own AudioSource.
	/// </summary>
	static Button_Click_Listener Button (string name, float x, float y, whiteball ball = null, GameObject dialog = null, GameObject parent = null) {
		GUITexture g = Gui(name, x, y, 0.2f, 0.1f, parent);
		Button_Click_Listener b = g.gameObject.AddComponent<Button_Click_Listener>();
		b.btn_type = name;
		b.level_guitexture = g;
		b.level_tex2d = new[] { (Texture2D)g.texture, Tex(name + "_hover") };
		b.click_BtnSound = Clip("button click");
		b.whiteballforce = ball;
		b.onpause_guiwindow = dialog;
		g.gameObject.AddComponent<AudioSource>();
		return b;
	}

	/// <summary>
	/// Every call makes a new object, so two textures with one name are still different objects.
	/// </summary>
	static Texture2D Tex (string name) {
		return new Texture2D { name = name };
	}

	static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}
}
