using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

namespace Host
{
	/// <summary>
	/// The game's scenes, one method each, in build order. Each composes what the missing scene file
	/// held: the objects with the names and tags the scripts look up, the real scripts, and the
	/// values the Inspector set where a script needs one to work. Everything else is left to the
	/// engine's placeholders.
	/// </summary>
	public static partial class Scenes
	{
		public static void Register()
		{
			EngineHost.AddScene("Splash", Splash);
			EngineHost.AddScene("Loading", Loading);
			EngineHost.AddScene("HomeScreen", HomeScreen);
			EngineHost.AddScene("Options", Options);
			EngineHost.AddScene("CarUpgrade", CarUpgrade);
			EngineHost.AddScene("SelectGameMode", SelectGameMode);
			EngineHost.AddScene("SelectEndlessMode", SelectEndlessMode);
			EngineHost.AddScene("SelectLocation", SelectLocation);
			EngineHost.AddScene("PlayGame", PlayGame);
			EngineHost.AddScene("FreeCash", FreeCash);
			EngineHost.AddScene("BillingImplementationExample", BillingAndroid);
			EngineHost.AddScene("AmazonBilling", BillingAndroid);
			EngineHost.AddScene("BillingExample_IOS", BillingIOS);
		}

		// ---- building blocks -----------------------------------------------------------------

		static GameObject Obj(string name, string tag = "Untagged")
		{
			return new GameObject(name) { tag = tag };
		}

		static T With<T>(this GameObject go) where T : Component
		{
			return go.AddComponent<T>();
		}

		static GameObject At(this GameObject go, float x, float y, float z = 0f)
		{
			go.transform.position = new Vector3(x, y, z);
			return go;
		}

		/// <summary>The main camera, with the bloom effect that the quality setting switches.</summary>
		static GameObject MainCamera()
		{
			GameObject cam = Obj("Main Camera", "MainCamera");
			cam.With<Camera>();
			cam.With<BloomOptimized>();
			cam.With<AudioSource>();
			return cam;
		}

		/// <summary>The full-screen overlay that the screens fade in and out (tag FadeObject).</summary>
		static FadingCanvasScript Fader()
		{
			GameObject fade = Obj("FadeCanvas", "FadeObject");
			fade.With<Image>().color = Color.black;
			return fade.With<FadingCanvasScript>();
		}

		/// <summary>A script on its own object, with the click sound most screens play.</summary>
		static T Script<T>(string name, string tag = "Untagged") where T : MonoBehaviour
		{
			GameObject go = Obj(name, tag);
			go.With<AudioSource>();
			return go.With<T>();
		}

		/// <summary>A GUI texture placed at the screen centre, sized by its script.</summary>
		static T Panel<T>(string name) where T : MonoBehaviour
		{
			GameObject go = Obj(name).At(0.5f, 0.5f);
			go.With<GUITexture>();
			return go.With<T>();
		}

		// ---- Splash, Loading, HomeScreen -----------------------------------------------------

		static void Splash()
		{
			Obj("Main Camera", "MainCamera").With<Camera>();
			Panel<SetFullScreen_GuiTexture>("splash_background");
			GameObject text = Obj("splash_text").At(0.5f, 0.5f);
			text.With<GUIText>();
			text.With<SetSplashScreenFontSize>();
		}

		static void Loading()
		{
			Obj("Main Camera", "MainCamera").With<Camera>();
			Obj("loading_wheel").With<LoadingRotate>();
			Obj("Loading").With<LoadLevel_MyScript>();
		}

		static void HomeScreen()
		{
			Fader();
			HomeScreen_MyScript home = MainCamera().With<HomeScreen_MyScript>();
			home.menu_music = MenuMusicPrefab();
			// The Remove Ads group starts switched off; the script switches it on while ads show.
			home.removeAds_GO = Obj("removeAds_GO").Holding("removeAds_Text", "removeAds_Back", out home.removeAds_Text, out home.removeAds_Back);
			home.removeAds_GO.SetActive(false);
			Panel<HomescreenBottomOptions_Background>("bottom_options_background");
			Panel<HomescreenLeftOptions_Background>("left_options_background");
			Panel<SetHomeBannerFullScreen>("home_banner");
		}
	}
}
