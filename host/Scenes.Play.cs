/*
 * Builds the driving scene. It reads the game mode from PlayerPrefs and creates the camera, a
 * follower object, the player script, the HUD, the controls and the result panels. It then adds
 * the traffic pool with a thief and, in OneOnOne mode only, an opponent, followed by the terrain,
 * road and roadside scenery. The player's cars are built from the same Cars list as the garage, so
 * indexes agree. Every car body is scaled to CarSize and weighs CarMass. Part places detectors,
 * wheels and lights on a car by dividing offsets and sizes by the car's scale. Scripts are linked
 * through public fields and tags, and the menu music and transparent backdrop are shared by the
 * player and all four result panels.
 */
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		// Traffic models (TrafficScript names them); CreateNewTrafficObject pools 25.
		static readonly string[] TrafficModels = { "Bus", "ChevroletExpress", "HatchBack1", "HatchBack2", "HatchBack3", "HatchBack4",
			"Hummer", "IceCream_Truck", "Jeep", "Lexus", "Van1", "Van2", "Van3", "Van4", "Van5", "Parking_lada_niva", "Car1", "Car2",
			"Car3", "Car4", "Car5", "Van_Truck", "Sedan1", "Sedan2", "Volvo" };

		// Scene units: lanes 4 apart at x 47.05 to 58.99, cars 1.8 wide and 4.5 long; bodies weigh
		// 100, so the scripts' forces (hundreds to thousands) take a car to its top speed in seconds.
		static readonly Vector3 CarSize = new Vector3(1.8f, 1.5f, 4.5f);
		/// <summary>
		/// The player cars, the traffic, the thief, the opponent and the follower all use this one
		/// mass.
		/// </summary>
		const float CarMass = 100f;

		static void PlayGame()
		{
			// The mode falls back to "Endless" when nothing is saved. Only "OneOnOne" changes what
			// this method builds.
			string mode = PlayerPrefs.GetString("GameMode", "Endless");
			// This menu music object is created once and given to the player and to every result
			// panel.
			GameObject menuMusic = MenuMusicPrefab();
			GameObject fade = Fader().gameObject;
			Obj("SetterAndGetter", "SetterAndGetter").With<CarUpgradeLevel_SetandGet>();

			// x 52.98 sits near the middle of the lanes at 47.05 to 58.99, whose midpoint is
			// 53.02. The camera is 14 up and 23 behind.
			GameObject cam = MainCamera().At(52.98f, 14f, -23f);
			MainCamera_MyScript camera = cam.With<MainCamera_MyScript>();
			camera.snowparticles = Particles("snow_particles");
			camera.rainparticles = Particles("rain_particles");

			// The follower starts at the camera's x and at road height -1.4. Scenery gives it to
			// BGLooper and to every coin as their car.
			GameObject mover = Obj("CarFollower").At(52.98f, -1.4f, -5.36f);
			mover.With<Rigidbody>().mass = CarMass;
			mover.With<MoveAlongWithCar>();
			Obj("Sky").With<MoveAlongWithCamera>().camera_GO = cam;
			Obj("Backdrop").With<MoveAlongCameraBack>().camera_GO = cam;

			PlayerCar_MyScript player = Script<PlayerCar_MyScript>("Player", "Player");
			// ConvertAll keeps the order of Cars, so player.carslist_prefabs[i] is the same model
			// as the garage's carslist_prefabs[i].
			player.carslist_prefabs = System.Array.ConvertAll(Cars, PlayerCarPrefab);
			player.camera_Obj = cam;
			player.fadeObject = fade;
			player.menu_music = menuMusic;
			// Sound starts each of these clips as it is created. Both game music objects are
			// tagged "GameMusic"; the siren is "Untagged".
			player.game_music = Sound("game_music", "GameMusic");
			player.game_music_rain = Sound("game_music_rain", "GameMusic");
			player.game_music_rain_strom = Storm();
			player.siren_music = Sound("siren_music", "Untagged");
			player.transparent_back = Backdrop();
			// The cash prize message is a prefab. The thief message is a scene object, so it is
			// hidden straight away.
			player.showCashPrize = Popup<ShowChallengeCash_Script>("challenge_cash_prize", true).gameObject;
			player.theifCaptured_GO = Popup<ShowTheifBusted>("theif_busted", false).gameObject;
			player.theifCaptured_GO.SetActive(false);
			Hud(player);
			ResultPanels(player, menuMusic);

			GameObject traffic = Obj("TrafficCreator", "CreateTraffic");
			CreateNewTrafficObject creator = traffic.With<CreateNewTrafficObject>();
			creator.trafficCars_Prefabs = System.Array.ConvertAll(TrafficModels, TrafficPrefab);
			creator.theifCar_GO = Thief();
			player.createTraffic_GO = traffic;
			// Any mode other than "OneOnOne" builds no opponent.
			if (mode == "OneOnOne") Opponent();

			Terrain();
			Road();
			Scenery(mover);
		}

		// ---- the player's cars ---------------------------------------------------------------

		/// <summary>A child placed and sized in world units under a parent that may be scaled.</summary>
		static GameObject Part(GameObject parent, GameObject child, Vector3 offset, Vector3 size)
		{
			// Divides by the parent's localScale only. For a car at CarSize, a wheel offset of
			// (0.8, -0.4, 1.5) becomes local (0.444, -0.267, 0.333), and a size of (0.3, 0.7, 0.7)
			// becomes (0.167, 0.467, 0.156).
			Vector3 s = parent.transform.localScale;
			EngineHost.Child(parent, child, new Vector3(offset.x / s.x, offset.y / s.y, offset.z / s.z));
			child.transform.localScale = new Vector3(size.x / s.x, size.y / s.y, size.z / s.z);
			return child;
		}

		static Collider Box(GameObject go, bool trigger)
		{
			// The collider comes from With<Collider>. Only its trigger flag is set here.
			Collider c = go.With<Collider>();
			c.isTrigger = trigger;
			return c;
		}

		static GameObject PlayerCarPrefab(string name)
		{
			GameObject car = EngineHost.Prefab(name);
			car.tag = "Car";
			car.transform.localScale = CarSize;
			car.With<Rigidbody>().mass = CarMass;
			Box(car, false);
			car.With<AudioSource>();
			car.With<ShowBrakeLightsOnApplied>();
			CarControl_MyScript control = car.With<CarControl_MyScript>();
			// The car body gets size CarSize over a parent already scaled to CarSize, so its local
			// scale works out to (1, 1, 1).
			control.carbody = Part(car, EngineHost.Prefab("carbody"), Vector3.zero, CarSize);
			// With a null text name, the tag and GUIText go on the prefab root itself.
			control.scoreboard_GO = HudText("scoreboard", "ScoreBoard", null);
			control.scoreboard_GO.With<MainScoreBoard_MyScript>();
			control.dailyBonusCash_GO = HudText("daily_bonus_cash", "DailyBonusCash", "DailyBonus_Cash");
			control.oppositedirectiontime_GO = HudText("opposite_direction_time", "OppositeDirectionTime", "Oppositedirection_time");
			control.headlights = Lamp("headlights");
			control.explosionanim = Explosion();
			control.unityAds_Android = VideoAd("unityAds_Android");
			control.unityAds_IOS = VideoAd("unityAds_IOS");

			// Overtake points first: the detectors show them in their Start.
			GameObject[] points = new GameObject[4];
			for (int i = 0; i < 4; i++)
			{
				// Points 0 and 1 are the left overtake points and 2 and 3 the right. Both detector
				// scripts receive all four.
				points[i] = Part(car, EngineHost.Prefab("overtake_point" + (i + 1)), Vector3.zero, Vector3.one);
				points[i].With<GUIText>();
				points[i].With<AudioSource>();
				points[i].With<ShowOrHideOvertakePoint_MyScript>().car = car;
			}
			// The triggers are 2.2 wide and 6 long and sit 2.6 to each side of the car's centre.
			// They are built after the points, as the comment above requires.
			GameObject left = Detector(car, "OvertakeDetectLeft", -2.6f);
			GameObject right = Detector(car, "OvertakeDetectRight", 2.6f);
			AddOvertakeScore_Left l = left.With<AddOvertakeScore_Left>();
			AddOvertakeScore_Right r = right.With<AddOvertakeScore_Right>();
			// The left script stores the right detector in two fields. The right script stores
			// only the left one.
			l.rightOvertakeDetect = l.overtake_RightGO = right;
			r.overtake_LeftGO = left;
			l.overtakePointLeft_GO1 = r.overtakePointLeft_GO1 = points[0];
			l.overtakePointLeft_GO2 = r.overtakePointLeft_GO2 = points[1];
			l.overtakePointRight_GO1 = r.overtakePointRight_GO1 = points[2];
			l.overtakePointRight_GO2 = r.overtakePointRight_GO2 = points[3];
			control.leftOvertakeCollider = left;
			control.rightOvertakeCollider = right;

			// The four wheels sit at x ±0.8 and z ±1.5, 0.4 below centre. Each has a WheelCollider
			// and a tyre whose transform Wheels_Script turns.
			foreach (float x in new[] { -0.8f, 0.8f })
				foreach (float z in new[] { -1.5f, 1.5f })
				{
					GameObject wheel = Part(car, EngineHost.Prefab("wheel"), new Vector3(x, -0.4f, z), new Vector3(0.3f, 0.7f, 0.7f));
					wheel.With<WheelCollider>();
					wheel.With<Wheels_Script>().wheelTransform = Part(wheel, EngineHost.Prefab("tyre"), Vector3.zero, Vector3.one).transform;
				}
			// Only the "Swat" model gets the cop lights.
			if (name == "Swat") CopLights(car);
			return car;
		}

		static GameObject Detector(GameObject car, string tag, float side)
		{
			// The prefab is loaded by the tag name and tagged the same way, so
			// "OvertakeDetectLeft" is both.
			GameObject d = Part(car, EngineHost.Prefab(tag), new Vector3(side, 0f, 0f), new Vector3(2.2f, 1.5f, 6f));
			d.tag = tag;
			Box(d, true);
			return d;
		}

		static void CopLights(GameObject car)
		{
			// The lights sit 0.9 above centre. Red is 0.4 to the left and blue 0.4 to the right,
			// each with a LensFlare the animator drives.
			GameObject lights = Part(car, EngineHost.Prefab("coplights"), new Vector3(0f, 0.9f, 0f), Vector3.one);
			AnimateLights animate = lights.With<AnimateLights>();
			animate.redlight = Part(lights, EngineHost.Prefab("redlight"), new Vector3(-0.4f, 0f, 0f), Vector3.one).With<LensFlare>();
			animate.bluelight = Part(lights, EngineHost.Prefab("bluelight"), new Vector3(0.4f, 0f, 0f), Vector3.one).With<LensFlare>();
		}

		/// <summary>A HUD text prefab; the text sits on a child of the given name where a script looks for it.</summary>
		static GameObject HudText(string name, string tag, string textName)
		{
			GameObject root = EngineHost.Prefab(name);
			// The text object is either the root or a child prefab. The root is what gets returned
			// in both cases.
			GameObject text = textName == null ? root : EngineHost.Child(root, EngineHost.Prefab(textName), Vector3.zero);
			text.tag = tag;
			text.With<GUIText>();
			// Only the child-text form gets the score font sizing.
			if (textName != null) text.With<SetGameScoreFontSize>();
			return root;
		}

		static GameObject Lamp(string name)
		{
			GameObject lamp = EngineHost.Prefab(name);
			lamp.With<Light>();
			return lamp;
		}

		static GameObject Explosion()
		{
			GameObject blast = EngineHost.Prefab("explosion");
			// The explosion removes itself after 2 seconds. Its smoke child uses its own
			// one-second script.
			blast.With<DestroyTimerScript>().destroyAfter = 2f;
			EngineHost.Child(blast, EngineHost.Prefab("smoke"), Vector3.zero).With<DestroyAfterOneSecond>();
			return blast;
		}

		static GameObject VideoAd(string name)
		{
			// Each call makes its own extra_life reward, so the Android and iOS ads do not share
			// one.
			GameObject life = EngineHost.Prefab("extra_life");
			life.With<ReCreateGameObjects_ExtraLife>();
			GameObject ad = EngineHost.Prefab(name);
			ad.With<RewardedVideo>().reward = life;
			return ad;
		}

		// ---- HUD, controls and result panels --------------------------------------------------

		static GameObject Label(string name, GameObject parent = null)
		{
			// A GUIText's position is in viewport units, so (0.5, 0.5) starts the label at the
			// centre of the screen.
			GameObject go = Obj(name).At(0.5f, 0.5f);
			go.With<GUIText>();
			// Without a parent, the label stays at the root of the scene.
			if (parent != null) go.transform.parent = parent.transform;
			return go;
		}

		static GameObject Picture(string name, GameObject parent)
		{
			GameObject go = Obj(name).At(0.5f, 0.5f);
			go.With<GUITexture>();
			if (parent != null) go.transform.parent = parent.transform;
			return go;
		}

		static void Hud(PlayerCar_MyScript player)
		{
			player.speedText = Label("speed_text");
			// The speed background has no parent; distance and killed each group a label with its
			// background.
			player.speedText_back = Picture("Speed_background", null);
			player.speedText_back.With<SetBackgroundSizeAndPosition>();
			player.distance_GO = Obj("distance");
			player.distanceText = Label("distance_text", player.distance_GO);
			player.distanceText_back = Picture("Distance_background", player.distance_GO);
			player.distanceText_back.With<SetBackgroundSizeAndPosition>();
			player.killed_GO = Obj("killed");
			player.killed_text = Label("killed_text", player.killed_GO);
			player.killed_background = Picture("Killed_background", player.killed_GO);
			player.killed_background.With<SetBackgroundSizeAndPosition>();
			Picture("Score_background", null).With<SetBackgroundSizeAndPosition>();
			Picture("score_left_back", null).With<SetGameScoreLeftBack>();
			Picture("score_right_back", null).With<SetGameScoreRightBack>();
			player.resume_countdown = Label("resume_countdown");
			player.resume_countdown.With<SetResumeCountDownFontSize>();
			player.resume_countdown_shadow = Label("resume_countdown_shadow");
			player.resume_countdown_shadow.With<SetResumeCountDownFontSize>();
			player.timeTrail_text_obj = Obj("time_trial");
			player.timetrial_text = Label("timetrial_text", player.timeTrail_text_obj);
			// The time-trial label carries both its countdown and the score font sizing.
			player.timetrial_text.With<Time_CountDown_MyScript>();
			player.timetrial_text.With<SetGameScoreFontSize>();
			GameObject coins = Label("coins_text");
			coins.With<AudioSource>();
			coins.With<CoinsScore_MyScript>();
			// The coins label plays its own sound and carries HideOnDeath.
			coins.With<HideOnDeath>();

			GameObject pause = player.pauseMenu_Obj = Obj("pause_menu");
			GameObject options = player.optionsMenu_Obj = Obj("pause_options_menu");
			SetFontSizeAndTextPlayGame menus = Obj("pause_menu_texts").With<SetFontSizeAndTextPlayGame>();
			menus.resume_text = Label("resume_text", pause);
			menus.restart_text = Label("restart_text", pause);
			menus.options_text = Label("options_text", pause);
			menus.quit_text = Label("quit_text", pause);
			menus.resume_back = Picture("resume_back", pause);
			menus.restart_back = Picture("restart_back", pause);
			menus.options_back = Picture("options_back", pause);
			menus.quit_back = Picture("quit_back", pause);
			menus.soundtext = player.soundtext = Label("sound_text", options);
			menus.musictext = player.musictext = Label("music_text", options);
			menus.resume_options_text = Label("back_text", options);
			menus.resume_options_back = Picture("back_back", options);
			// Both pause menus start hidden. The sound and music labels are shared with the player
			// script.
			pause.SetActive(false);
			options.SetActive(false);

			// The on-screen controls; PlayerCar shows them after the countdown.
			GameObject controls = player.controls_GO = Obj("controls");
			GameObject accel = Picture("accelerator", controls);
			accel.With<TouchButtonRight_Script>();
			GameObject arrows = Obj("arrows");
			arrows.transform.parent = controls.transform;
			Picture("right_arrow", arrows).With<RightArrow_Script>();
			Picture("left_arrow", arrows).With<LeftArrow_Script>();
			// The arrows sit under controls and start hidden. Only the brake's script gets a
			// reference to them.
			arrows.SetActive(false);
			GameObject brake = Picture("brake", controls);
			brake.With<TouchButtonLeft_Script>().arrows_GO = arrows;
			GameObject auto = Picture("auto_acceleration", controls);
			auto.With<AutoAcceleraton_Script>();
			// The pedals object under controls holds all three pedal objects.
			CheckAndActivateAutoAccel pedals = Obj("pedals").With<CheckAndActivateAutoAccel>();
			pedals.transform.parent = controls.transform;
			pedals.autoAccel = auto;
			pedals.brakePedal = brake;
			pedals.accelPedal = accel;
		}

		static void ResultPanels(PlayerCar_MyScript player, GameObject menuMusic)
		{
			// All four panels share the player's transparent backdrop and the menu music created
			// in PlayGame.
			GameObject back = player.transparent_back;
			GameOver_ScoreBoard over = Hidden<GameOver_ScoreBoard>("game_over");
			over.transparent_back = back;
			over.menu_music = menuMusic;
			over.gameover_score_back = Picture("gameover_score_back", over.gameObject);
			over.gameover_score_back.With<Gameover_Score_Back>();
			over.gameover_totalscore = Label("gameover_totalscore", over.gameObject);
			over.gameover_totalscore.With<GameOver_TotalScore>();
			over.gameover_totalgamecoins = Label("gameover_totalgamecoins", over.gameObject);
			over.gameover_totalgamecoins.With<GameOver_TotalCoins>();
			over.gameover_totaldistance = Label("gameover_totaldistance", over.gameObject);
			over.gameover_totaldistance.With<GameOver_TextSize>();
			Picture("TotalInGameCashIcon", over.gameObject).With<SetCashIconSize>();
			player.gameOverScreen_GO = over.gameObject;

			Challenge_ScoreBoard challenge = Hidden<Challenge_ScoreBoard>("challenge_result");
			challenge.transparent_back = back;
			challenge.menu_music = menuMusic;
			Picture("ChallengeCashIcon", challenge.gameObject).With<SetCashIconSize>();
			player.challengeScreen_GO = challenge.gameObject;

			PoliceChase_Screen chase = Hidden<PoliceChase_Screen>("police_chase_result");
			chase.transparent_back = back;
			chase.menu_music = menuMusic;
			player.policeChaseScreen_GO = chase.gameObject;

			OneOnOne_Script race = Hidden<OneOnOne_Script>("one_on_one_result");
			race.transparent_back = back;
			race.menu_music = menuMusic;
			player.oneOnOne_GO = race.gameObject;
		}

		/// <summary>A result panel: hidden until PlayerCar_MyScript shows it at the end of a run.</summary>
		static T Hidden<T>(string name) where T : MonoBehaviour
		{
			GameObject panel = Obj(name);
			// The panel is made inactive before T is added to it.
			panel.SetActive(false);
			return panel.With<T>();
		}

		static GameObject Backdrop()
		{
			GameObject back = EngineHost.Prefab("transparent_back");
			back.With<GUITexture>();
			back.With<BackgroundImageSize_MyScript>();
			return back;
		}

		/// <summary>A sliding message (text and its shadow); a prefab, or a scene object shown later.</summary>
		static T Popup<T>(string name, bool prefab) where T : MonoBehaviour
		{
			// The prefab flag decides, for the root and both children alike, whether each comes
			// from a prefab or a new scene object.
			GameObject popup = prefab ? EngineHost.Prefab(name) : Obj(name);
			GameObject text = EngineHost.Child(popup, prefab ? EngineHost.Prefab("text") : Obj("text"), Vector3.zero);
			GameObject shadow = EngineHost.Child(popup, prefab ? EngineHost.Prefab("textshadow") : Obj("textshadow"), Vector3.zero);
			text.With<GUIText>();
			shadow.With<GUIText>();
			T script = popup.With<T>();
			// GetField returns null when T has no public field of that name, and SetValue would
			// then throw. So T must declare public fields "text" and "textshadow" that can hold a
			// GameObject.
			typeof(T).GetField("text").SetValue(script, text);
			typeof(T).GetField("textshadow").SetValue(script, shadow);
			return script;
		}

		static GameObject Sound(string name, string tag)
		{
			GameObject sound = EngineHost.Prefab(name);
			sound.tag = tag;
			// Play is called here, so each sound starts as soon as the scene is built.
			sound.With<AudioSource>().Play();
			return sound;
		}

		static GameObject Storm()
		{
			GameObject storm = Sound("game_music_rain_strom", "RainStrom");
			PlayStromSound thunder = storm.With<PlayStromSound>();
			thunder.strom_sound = storm.GetComponent<AudioSource>();
			thunder.strom_light = storm.With<Light>();
			// Intensity 0 keeps the lightning light dark until PlayStromSound changes it.
			thunder.strom_light.intensity = 0f;
			return storm;
		}

		static GameObject Particles(string name)
		{
			GameObject p = EngineHost.Prefab(name);
			p.With<EllipsoidParticleEmitter>();
			return p;
		}

		// ---- traffic, thief and opponent -------------------------------------------------------

		static GameObject TrafficPrefab(string name)
		{
			GameObject car = EngineHost.Prefab(name);
			car.tag = "Traffic";
			car.transform.localScale = CarSize;
			Rigidbody body = car.With<Rigidbody>();
			body.mass = CarMass;
			Box(car, false);
			TrafficScript traffic = car.With<TrafficScript>();
			traffic.trafficTransform = car.transform;
			traffic.traffic_RigidBody = body;
			// The front check is 7 long, centred 6 ahead, so it covers z 2.5 to 9.5. That starts
			// just past the car's nose at 2.25.
			traffic.collisiondetector_obj = Part(car, EngineHost.Prefab("front_check"), new Vector3(0f, 0f, 6f), new Vector3(1.2f, 1.5f, 7f));
			Box(traffic.collisiondetector_obj, true);
			traffic.collisiondetector_obj.With<TrafficCar_Brake>();
			// The side checks sit 4 to each side, about one lane's spacing.
			traffic.leftCollider = SideCheck(car, -4f);
			traffic.leftCollider.With<LeftTrafficCheck>();
			traffic.rightCollider = SideCheck(car, 4f);
			traffic.rightCollider.With<RightTrafficCheck>();
			// The indicators sit at the rear corners, at z -2.2, just inside the car's half length
			// of 2.25.
			traffic.left_indicator = Part(car, EngineHost.Prefab("left_indicator"), new Vector3(-0.8f, 0f, -2.2f), Vector3.one * 0.2f);
			traffic.right_indicator = Part(car, EngineHost.Prefab("right_indicator"), new Vector3(0.8f, 0f, -2.2f), Vector3.one * 0.2f);
			traffic.left_indicator.With<Renderer>();
			traffic.right_indicator.With<Renderer>();
			return car;
		}

		static GameObject SideCheck(GameObject car, float side)
		{
			// A negative side picks "left_check"; zero or positive picks "right_check". Each is a
			// 2 by 9 trigger.
			GameObject check = Part(car, EngineHost.Prefab(side < 0 ? "left_check" : "right_check"), new Vector3(side, 0f, 0f), new Vector3(2f, 1.5f, 9f));
			Box(check, true);
			return check;
		}

		static GameObject Thief()
		{
			// The thief is a single hidden scene object, held by the traffic creator.
			GameObject thief = Obj("TheifCar");
			thief.transform.localScale = CarSize;
			thief.With<Rigidbody>().mass = CarMass;
			Box(thief, false);
			thief.With<TheifCar_Script>().theifMissed_GO = Popup<ShowTheifMissedText>("theif_missed", true).gameObject;
			thief.SetActive(false);
			return thief;
		}

		static void Opponent()
		{
			// The opponent starts in the rightmost lane at 58.99, level with the follower. Unlike
			// the player's cars, its parts are plain objects, not prefabs.
			GameObject car = Obj("OpponentCar", "OpponentCar").At(58.99f, -1.4f, -5.36f);
			car.transform.localScale = CarSize;
			car.With<Rigidbody>().mass = CarMass;
			Box(car, false);
			OpponentCar_MyScript opponent = car.With<OpponentCar_MyScript>();
			opponent.topSpeed = 140f;
			opponent.maxActualTorque = 350f;
			opponent.collisiondetector_obj = Part(car, Obj("front_check"), new Vector3(0f, 0f, 6f), new Vector3(1.2f, 1.5f, 7f));
			Box(opponent.collisiondetector_obj, true);
			opponent.collisiondetector_obj.With<OpponentCar_Brake>().oppoCar = car;
			// The turn check covers z 9 to 15, ahead of the front check's 2.5 to 9.5. The bumper
			// covers 2.25 to 3.75, starting at the nose.
			opponent.turndetector_obj = Part(car, Obj("turn_check"), new Vector3(0f, 0f, 12f), new Vector3(1.2f, 1.5f, 6f));
			Box(opponent.turndetector_obj, true);
			opponent.turndetector_obj.With<OpponentCar_TurnCheck>().oppoCar = car;
			GameObject bumper = Part(car, Obj("bumper_check"), new Vector3(0f, 0f, 3f), new Vector3(1.2f, 1.5f, 1.5f));
			Box(bumper, true);
			bumper.With<OpponentCar_CollisonCheck>();
			opponent.leftCollider = SideCheck(car, -4f);
			opponent.leftCollider.With<LeftTrafficCheck>();
			opponent.rightCollider = SideCheck(car, 4f);
			opponent.rightCollider.With<RightTrafficCheck>();
			// The four wheel transforms are placed by Part and handed to the opponent script.
			opponent.frontLeft_Trans = Part(car, Obj("front_left_wheel"), new Vector3(-0.8f, -0.4f, 1.5f), Vector3.one * 0.7f).transform;
			opponent.frontRight_Trans = Part(car, Obj("front_right_wheel"), new Vector3(0.8f, -0.4f, 1.5f), Vector3.one * 0.7f).transform;
			opponent.rearLeft_Trans = Part(car, Obj("rear_left_wheel"), new Vector3(-0.8f, -0.4f, -1.5f), Vector3.one * 0.7f).transform;
			opponent.rearRight_Trans = Part(car, Obj("rear_right_wheel"), new Vector3(0.8f, -0.4f, -1.5f), Vector3.one * 0.7f).transform;
		}

		// ---- the world ---------------------------------------------------------------------------

		static void Terrain()
		{
			CreateTerrian_MyScript terrain = Obj("TerrainCreator", "CreateTerrian").With<CreateTerrian_MyScript>();
			terrain.fencings_env = EngineHost.Prefab("fencing");
			string[] blocks = { "trees1", "trees2", "slum", "buildings", "flyover", "junction", "bridge", "water1", "water2", "water3" };
			// Each of the ten blocks gets its own street light. Only "bridge" also gets
			// MoveTrafficOnBridge_Script.
			terrain.day_env = System.Array.ConvertAll(blocks, name =>
			{
				GameObject block = EngineHost.Prefab(name);
				block.With<DestroyBridgeOnCarPass>();
				block.With<CheckAndAddStreetLight>().streetLight = Lamp("street_light");
				if (name == "bridge") block.With<MoveTrafficOnBridge_Script>();
				return block;
			});
		}

		static void Road()
		{
			GameObject road = EngineHost.Prefab("road");
			road.With<Renderer>();
			road.With<DestroyRoadOnCarPass>();
			// The road prefab is given to the road creator's script.
			Obj("RoadCreator", "CreateRoad").With<CreateRoad>().road = road;
		}

		/// <summary>Roadside poles that BGLooper moves ahead, and coins along the lanes.</summary>
		static void Scenery(GameObject mover)
		{
			// The looper is a kinematic trigger, 2 by 3 by 10, at x 44, left of the first lane,
			// and it follows the follower object.
			GameObject looper = Obj("BGLooper").At(44f, -1.4f, -35f);
			looper.transform.localScale = new Vector3(2f, 3f, 10f);
			looper.With<Rigidbody>().isKinematic = true;
			Box(looper, true);
			looper.With<BGLooper_MyScript>().car = mover;
			for (int i = 0; i < 20; i++)
			{
				// The 20 poles are tagged "Repeat" and spaced 10 apart, from z -20 (i = 0) to 170
				// (i = 19).
				GameObject pole = Obj("pole", "Repeat").At(44f, -1.4f, -20f + 10f * i);
				Box(pole, false);
			}
			float[] lanes = { 47.05f, 51.07f, 55.06f, 58.99f };
			for (int i = 0; i < 10; i++)
			{
				// i % 4 cycles through the lanes. Coin 0 is at lane 47.05 and z 40, coin 5 at
				// 51.07 and z 190, and coin 9 at 51.07 and z 310.
				GameObject coin = Obj("coin").At(lanes[i % 4], -1.4f, 40f + 30f * i);
				coin.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
				Box(coin, true);
				coin.With<CoinsPosition_MyScript>().car = mover;
			}
		}
	}
}
