/*
 * Runs the pause-menu buttons: resume, replay and home. Each button starts a coroutine that plays
 * the click sound and then acts on the action number it was given. Replay and home also ask for an
 * interstitial ad, and log a screen and an event to analytics. Start caches the sound, ad and
 * analytics components, and each of them may be null. A button pressed before Start, or with a
 * component absent, skips that side effect and still runs its action.
 */
using UnityEngine;
using System.Collections;

public class CommanScripts : MonoBehaviour {
	private SoundManager _soundManger;
	private GoogleAnalyticsV4 ref_GoogleAnalyticsV4;
	private GoogleMobileAdsImplement _refGoogleMobileAdsImplement;
	// Use this for initialization
	void Start () {
		_refGoogleMobileAdsImplement = FindObjectOfType<GoogleMobileAdsImplement>();
		ref_GoogleAnalyticsV4 = FindObjectOfType<GoogleAnalyticsV4>();
		_soundManger =  FindObjectOfType<SoundManager>();
	}

	// Update is called once per frame
	 void Update () {
		
	}

	/// <summary>
	/// Resume shows no ad and logs no analytics; only replay and home do.
	/// </summary>
	public void ResumeButtonPressed(){
		StartCoroutine(BehaveAccordingToNature(1));
	}

	public void ReplayButtonPressed(){
		ShowInterstitials();
		StartCoroutine(BehaveAccordingToNature(2));

		if(ref_GoogleAnalyticsV4 != null){
			ref_GoogleAnalyticsV4.LogScreen("Modern Commando Frontline_GamePlay");
			ref_GoogleAnalyticsV4.LogEvent( new EventHitBuilder()
			                               .SetEventCategory("Modern Commando Frontline_GamePlay")
			                               .SetEventAction("Modern Commando Frontline_GamePlay"));
		}
	}

	public void HomeButtonPressed(){
		ShowInterstitials();
		StartCoroutine(BehaveAccordingToNature(3));

		if(ref_GoogleAnalyticsV4 != null){
			ref_GoogleAnalyticsV4.LogScreen("Modern Commando Frontline_MainMenu");
			ref_GoogleAnalyticsV4.LogEvent( new EventHitBuilder()
			                               .SetEventCategory("Modern Commando Frontline_MainMenu")
			                               .SetEventAction("Modern Commando Frontline_MainMenu"));
		}
	}

	/// <summary>
	/// action: 1 resumes, 2 reloads the current level, 3 loads "Menu"; any other
	/// value only plays the click sound.
	/// </summary>
	IEnumerator BehaveAccordingToNature(int action){

		Play_ClickBtn();
		if(action == 1){
			yield return new WaitForSeconds(0.8f);
			// Sets the first-person camera's music volume back to the saved "Music" preference.
			GameObject.Find("FPSCamera").GetComponent<Camera>().GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("Music");
			GamePlayManager.isGamePaused = false;
			GamePlayUI.isGamePaused = false;
			// The time scale returns to 1 only after both static pause flags are cleared.
			Time.timeScale = 1;
			Destroy(GameObject.FindGameObjectWithTag("PauseMenu").gameObject);

		}

		if(action == 2){
			// The loading screen is spawned first so it is visible during the 0.1 s wait before
			// the level load.
			LoadLoadingScreen();
			GamePlayManager.isGamePaused = false;
			// playerHealth is static and survives scene loads, so it is reset here or the reloaded
			// level would keep the old value.
			GamePlayManager.playerHealth = 100;
			yield return new WaitForSeconds(0.1f);

			// Time.timeScale also persists across scene loads, so it is restored before loading.
			Time.timeScale = 1;
			Application.LoadLevel(Application.loadedLevel);

			Destroy(gameObject);

		}

		if(action == 3){
			LoadLoadingScreen();
			GamePlayManager.isGamePaused = false;
			GamePlayManager.playerHealth = 100;
			yield return new WaitForSeconds(0.1f);

			Time.timeScale = 1;
			Application.LoadLevel("Menu");

			Destroy(gameObject);
		}

	}

	void LoadLoadingScreen(){
		// Spawns the LoadingScreen prefab from Resources under the UIRoot. It then resets local
		// scale and position so the prefab sits at the root's origin.
		GameObject loadingScreen = Instantiate(Resources.Load("LoadingScreen"),new  Vector3(0, 0, 0), Quaternion.Euler(0,0,0)) as GameObject;
		loadingScreen.transform.parent = FindObjectOfType<UIRoot>().gameObject.transform;
		loadingScreen.transform.localScale = new Vector3(1,1,1);
		loadingScreen.transform.localPosition = new Vector3(0,0,0);
	}

	void Play_ClickBtn(){
		if(_soundManger != null){
			// With DontRequireReceiver, a SoundManager lacking Btn_Click raises no error.
			_soundManger.SendMessage("Btn_Click",SendMessageOptions.DontRequireReceiver);
		}
	}

	void ShowInterstitials(){
		if(_refGoogleMobileAdsImplement != null){
			_refGoogleMobileAdsImplement.SendMessage("ShowInterstitial",SendMessageOptions.DontRequireReceiver);
		}
	}
}
