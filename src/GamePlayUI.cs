/*
 * Runs the in-game HUD: weapon selection, zoom, fire input, pause, health, and the game-over,
 * stage-complete, blood and zoom-warning pop-ups. Start resets the static game flags, finds the
 * gun handler, sound, ads and analytics objects, and applies the starting weapon. Update shows
 * health on the slider and ends the game once health drops below zero. The fire buttons and the F
 * key call GunHanddle.Shoot, then cast a ray from the screen centre and pass any hit to a damage
 * component picked by the collider's tag. Most buttons do nothing while
 * GamePlayManager.isGamePaused is set; PauseBtn sets that flag together with this class's own.
 */
using UnityEngine;
using System.Collections;

public class GamePlayUI : MonoBehaviour {
	
	public GameObject ngui_Cam;
	
	public AudioClip EmptyBurstSound;
	public AudioClip FireSound;
	public AudioClip RLFireSound;
	public AudioClip ReloadSound;
	public AudioClip metalSound;
	
	public UISprite gun_1,gun_2,gun_3,gun_4;
	public UILabel gun_1_lbl,gun_2_lbl,gun_3_lbl,gun_4_lbl;
	public UILabel gun_1_remaining_lbl,gun_2_remaining_lbl,gun_3_remaining_lbl,gun_4_remaining_lbl;
	
	public UISlider playerHealthSlider;
	/// <summary>
	/// Health runs from 0 to 100: Update puts playerHealth/100 on the slider, so a value of 50
	/// fills it halfway.
	/// </summary>
	public float playerHealth;
	
	/// <summary>
	/// These flags are static, so they keep their values across scene loads until Start resets all
	/// five.
	/// </summary>
	[HideInInspector]
	public static bool isGamePaused;
	[HideInInspector]
	public static bool isGameOver;
	[HideInInspector]
	public static bool isGameCompleted;
	[HideInInspector]
	public static bool isCheckPointCleared;
	[HideInInspector]
	public static bool isGameStarts = false;
	
	//SoundManager
	SoundManager _soundManger;
	
	GoogleAnalyticsV4 ref_GoogleAnalyticsV4;
	GoogleMobileAdsImplement _refGoogleMobileAdsImplement;
	
	public GameObject zoom;
	bool isZoomed;
	
	public GameObject _refAim;
	
	[HideInInspector]
	public int selectedGun = 1;
	
	int DtimeReload = 1;
	
	float timeReload;
	bool isReloadSec;
	
	float DFireTime;
	int DplayerGunBurst = 8;
	
	int playerGunBurst = 30;
	int countReload = 90;
	
	int playerGunBurst1 = 30;
	int countReload1 = 90;
	
	int playerGunBurst2 = 30;
	int countReload2 = 90;
	
	RaycastHit hit;
	
	public GameObject prefebFireEffect;
	public GameObject prefebMetal;
	public GameObject prefabExplosion;
	public GameObject prefebWood;
	public GameObject prefebTerrain;
	public GameObject explosion;
	
	public GameObject rlRocket;
	public GameObject gunFireFlame;
	public GameObject gunFireFlamePos;
	GameObject prefebRL;
	
	float counterRL = 5;
	int rlGunBurst = 1;
	
	int enemyPower = 2;
	
	public GameObject prefebRLPartical;
	
	public Camera _mainCam;
	
	GunHanddle _refGunHanddle;
	GameObject _refNGUICam;
	bool isMachineshoots;
	bool isZoomAvailable=true;
	
	#region Start Method
	void Start(){
		
		Time.timeScale = 1f;
		
		//Disable NGUI Caemra
		_refNGUICam = GameObject.FindGameObjectWithTag("NGUI_Cam");
		// Hides the tagged NGUI camera and turns it back on 0.1 s later. CancelInvoke first drops
		// any re-enable that is still pending, so repeated calls leave only one, timed from the
		// latest call. PauseBtn and ChangeWeapon do the same.
		if(_refNGUICam!=null){
			_refNGUICam.SetActive(false);
			CancelInvoke("EnableNGUICamera");
			Invoke("EnableNGUICamera",0.1f);
		}
		
		ngui_Cam.SetActive(true);
		
		//GetVolume Level
		_mainCam.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("Music");
		
		// Must be found before ChangeWeapon runs at the end of Start, because ChangeWeapon
		// switches the gun through it.
		_refGunHanddle = FindObjectOfType(typeof(GunHanddle)) as GunHanddle;
		
		#region Game Status
		isGameStarts=true;
		isGamePaused=false;
		isGameOver=false;
		isGameCompleted=false;
		isCheckPointCleared=false;
		#endregion
		
		//Admob Reference
		_refGoogleMobileAdsImplement = FindObjectOfType(typeof(GoogleMobileAdsImplement)) as GoogleMobileAdsImplement;
		
		//GoogleAnalytics Reference
		ref_GoogleAnalyticsV4 = FindObjectOfType(typeof(GoogleAnalyticsV4)) as GoogleAnalyticsV4;
		
		//_SoundManger Reference
		_soundManger = FindObjectOfType(typeof(SoundManager)) as SoundManager;
		
		// Applies the starting gun (selectedGun defaults to 1), so the sprites, zoom and field of
		// view match it from the first frame.
		ChangeWeapon(selectedGun);
		
		//Raycast hit container
		hit=new RaycastHit();
	}
	
	void EnableNGUICamera(){
		if(_refNGUICam!=null){
			_refNGUICam.SetActive(true);
		}
	}
	
	/// <summary>
	/// Each call takes 0.005 off. Starting from 100, about 20000 calls bring health to 0, and the
	/// next call takes it below 0, which ends the game.
	/// </summary>
	public void ReducePlayerHealth(){
		playerHealth = playerHealth - 0.005f;
	}
	#endregion
	
	#region Update Method
	void Update(){
		
		playerHealthSlider.value = playerHealth/100;
		
		// Game over is set as soon as it is detected and is checked only while playing, so the
		// pop-up is created once even though Update runs every frame. Health of exactly 0 does not
		// end the game.
		if(!isGamePaused && !isGameOver){
			
			if(playerHealth<0){
				playerHealth = 0;
				isGameOver = true;
				GenerateGameOverPopUp();
			}
		}
		
		// Keyboard F fires the same way the fire button does, so not while paused.
		if(Input.GetKey(KeyCode.F) && _refGunHanddle!=null && !GamePlayManager.isGamePaused){
			// GetKey stays true on every frame the key is held, so holding F shoots and casts a
			// ray once per frame.
			_refGunHanddle.Shoot();
			CheckHit();
		}
	}
	#endregion
	
	#region Buttons Methods
	public void PauseBtn(){
		
		TurnZoomOff();
		
		if(_refNGUICam!=null){
			_refNGUICam.SetActive(false);
			CancelInvoke("EnableNGUICamera");
			Invoke("EnableNGUICamera",0.1f);
		}
		
		// A second press while paused stops here, so only one pause menu is spawned.
		if(GamePlayManager.isGamePaused){
			return;
		}
		
		_mainCam.GetComponent<AudioSource>().volume = 0;
	
		// Sets both pause flags: the buttons check GamePlayManager's flag, and Update checks this
		// class's flag.
		GamePlayManager.isGamePaused = true;
		isGamePaused = true;
		
		StartCoroutine(BehaveAccordingToNature(1));
	}
	
	public void ZoomBtn(){
		
		if(GamePlayManager.isGamePaused){
			return;
		}
		
		// Only Gun_1 sets isZoomAvailable; Gun_2 to Gun_4 clear it, so on those guns this button
		// shows a short warning instead.
		if(isZoomAvailable){
			// Each press toggles the zoom. While zoomed, the overlay is shown and the aim object
			// is hidden.
			isZoomed=!isZoomed;
			zoom.SetActive(isZoomed);
			if(_refAim!=null){ _refAim.SetActive(!isZoomed); }
			
			if(_refGunHanddle!=null){
				_refGunHanddle.Zoom();
			}
		 }else{
			GenerateZoomNotAvailable();
		}
	}
	
	void GenerateZoomNotAvailable(){
		GameObject _zoomNotAvailable = Instantiate (Resources.Load("ZoomNotAvailable"),new Vector3(452.07f,0,0),Quaternion.Euler(0,0,0)) as GameObject;
		// Setting transform.parent keeps the old world values, so the local scale and position are
		// set again after parenting.
		_zoomNotAvailable.transform.parent = FindObjectOfType<UIRoot>().gameObject.transform;
		_zoomNotAvailable.transform.localScale = new Vector3 (1,1,1);
		_zoomNotAvailable.transform.localPosition = new Vector3 (452.07f,0,0);
		Destroy(_zoomNotAvailable,0.8f);
	}
	
	public void FireBtn(){
		
		if(GamePlayManager.isGamePaused){
			return;
		}
		
		// For gun 3, the rotation tween on minigun_part1 starts on press, and ShootBtnReleased
		// stops it.
		if(selectedGun==3){
			GameObject.Find("minigun_part1").GetComponent<TweenRotation>().enabled=true;	
		}
		
		if(_refGunHanddle!=null){
			_refGunHanddle.Shoot();
			CheckHit();
		}
	}
	
	public void ShootBtnReleased(){
		
		if(GamePlayManager.isGamePaused){
			return;
		}
		
		if(selectedGun==3){
			isMachineshoots=false;	
			GameObject.Find("minigun_part1").GetComponent<TweenRotation>().enabled=false;
		}
	}
	
	void CheckHit(){
		
		// Viewport (0.5, 0.5) is the centre of the main camera's view, so the ray follows the
		// middle of the screen.
		Ray ray = Camera.main.ViewportPointToRay( new Vector3(0.5f,0.5f,0));
		
		// Nothing happens for hits beyond 1000 units or for colliders with other tags. Each listed
		// tag requires its object to carry the matching damage component.
		if (Physics.Raycast (ray,out hit,1000)) {
		
			Debug.DrawLine(ray.origin,hit.point);
			
			switch(hit.collider.tag){
				case "EnemyHeadShot" : 
				hit.collider.gameObject.GetComponent<EnemyDamageHandler>().HeadShot();
				break;
				
				case "EnemyBodyParts" : 
				hit.collider.gameObject.GetComponent<EnemyDamageHandler>().ShootOnBodyParts();
				break;
				
				case "Tank" : 
				hit.collider.gameObject.GetComponent<TankDamageManager>().TankDamage();
				break;
				
				case "Helicopter" : 
				hit.collider.gameObject.GetComponent<HelicopterDamageManager>().HelicopterDamage();
				break;
			}
		}
	}
	#endregion
	
	#region GunSelector
	public void Gun_1(){
		if(GamePlayManager.isGamePaused){
			return;
		}
		isZoomAvailable=true;
		ChangeWeapon(1);
	}
	public void Gun_2(){
		if(GamePlayManager.isGamePaused){
			return;
		}
		isZoomAvailable=false;
		ChangeWeapon(2);
	}
	public void Gun_3(){
		if(GamePlayManager.isGamePaused){
			return;
		}
		isZoomAvailable=false;
		ChangeWeapon(3);
	}
	
	public void Gun_4(){
		if(GamePlayManager.isGamePaused){
			return;
		}
		isZoomAvailable=false;
		ChangeWeapon(4);
	}
	
	void ChangeWeapon(int gunNumber){
		
		if(_refNGUICam!=null){
			_refNGUICam.SetActive(false);
			CancelInvoke("EnableNGUICamera");
			Invoke("EnableNGUICamera",0.1f);
		}
		
		if(GamePlayManager.isGamePaused){
			return;
		}
		selectedGun=gunNumber;
		
		if(_refGunHanddle!=null){
			// SwitchGun takes a zero-based index, so gun 1 maps to 0.
			_refGunHanddle.SwitchGun(selectedGun-1);
			_refGunHanddle.CurrentGun.Zooming=false;
		}
			
		isZoomed=false;	
		if(_refAim!=null){ _refAim.SetActive(!isZoomed); }
		
		PlayerPrefs.SetInt("SelectedGun",selectedGun);
        zoom.SetActive(false);
		// 40 is the unzoomed field of view; TurnZoomOff sets the same value.
		_mainCam.fieldOfView = 40;
		
        // The selected slot gets its -selector sprite and the others get their plain sprite. A
        // number outside 1 to 4 leaves all sprites unchanged.
        if(selectedGun==1){
			gun_1.spriteName="ak47-selector";
			gun_2.spriteName="pistal";
			gun_3.spriteName="m-gun";
			gun_4.spriteName="rocket";
		}else if(selectedGun==2){
			gun_1.spriteName="ak47";
			gun_2.spriteName="pistal-selector";
			gun_3.spriteName="m-gun";
			gun_4.spriteName="rocket";
		}else if(selectedGun==3){
			gun_1.spriteName="ak47";
			gun_2.spriteName="pistal";
			gun_3.spriteName="m-gun-selector";
			gun_4.spriteName="rocket";
		}else if(selectedGun==4){
			gun_1.spriteName="ak47";
			gun_2.spriteName="pistal";
			gun_3.spriteName="m-gun";
			gun_4.spriteName="rocket-selector";
		}
	}
	#endregion

	#region BehaveAccordingToNature
	IEnumerator BehaveAccordingToNature(int action){
		
		Play_ClickBtn();
		
		// WaitForSeconds counts scaled time, so normal speed is restored first; otherwise the wait
		// would stall if timeScale had been 0.
		Time.timeScale = 1;
		
		if(action==1){
	
			yield return new WaitForSeconds(0.8f);
			
			GameObject PausedMenu = Instantiate(Resources.Load("PauseMenu"), new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
			PausedMenu.transform.parent = FindObjectOfType<UIRoot>().gameObject.transform;
			PausedMenu.transform.localScale = new Vector3 (1, 1, 1);
			PausedMenu.transform.localPosition = new Vector3 (0, 0, 0);
		}
	}
	#endregion

	
	/// <summary>
	/// Clears zoom on the gun, the overlay and the aim object without switching guns. It runs
	/// before pausing and before each end-of-game pop-up.
	/// </summary>
	void TurnZoomOff(){
		
		if(_refGunHanddle!=null){
			_refGunHanddle.CurrentGun.Zooming=false;
		}
			
		isZoomed=false;	
		if(_refAim!=null){ _refAim.SetActive(!isZoomed); }
		
        zoom.SetActive(false);
		_mainCam.fieldOfView = 40;
	}
	
	#region Generate PopUpCompletion
	/// <summary>
	/// Update calls this once health drops below zero.
	/// </summary>
	public void GenerateGameOverPopUp(){
		
		TurnZoomOff();
		
		GameObject.Find("GunView").SetActive(false);
		
		GameObject _gameOver = Instantiate (Resources.Load("GameOver"),new Vector3(0,0,0),Quaternion.Euler(0,0,0)) as GameObject;
		_gameOver.transform.parent = FindObjectOfType<UIRoot>().gameObject.transform;
		_gameOver.transform.localScale = new Vector3 (1,1,1);
		_gameOver.transform.localPosition = new Vector3 (0,0,0);
	}
	
	public void GenerateStageCompletedPopUp(){
		
		TurnZoomOff();
		
		GameObject.Find("GunView").SetActive(false);
		
		GameObject _stageCompleted = Instantiate (Resources.Load("MoveToNextStage"),new Vector3(0,0,0),Quaternion.Euler(0,0,0)) as GameObject;
		_stageCompleted.transform.parent = FindObjectOfType<UIRoot>().gameObject.transform;
		_stageCompleted.transform.localScale = new Vector3 (1,1,1);
		_stageCompleted.transform.localPosition = new Vector3 (0,0,0);
	}
	#endregion
	
	#region Sound
	void Play_ClickBtn(){
		if(_soundManger!=null){
			_soundManger.SendMessage("Btn_Click",SendMessageOptions.DontRequireReceiver);	
		}
	}
	#endregion
	
	#region ShowInterstitials
	void ShowInterstitials(){
		if(_refGoogleMobileAdsImplement!=null){
			_refGoogleMobileAdsImplement.SendMessage("ShowInterstitial",SendMessageOptions.DontRequireReceiver);
		}
	}
	#endregion
	
	public void GenerateBlood(){
	
		GameObject _bloodSplatter = Instantiate (Resources.Load("PlayerBloodSplatter"),new Vector3(0,0,0),Quaternion.Euler(0,0,0)) as GameObject;
		_bloodSplatter.transform.parent = FindObjectOfType<UIRoot>().gameObject.transform;
		_bloodSplatter.transform.localScale = new Vector3 (1,1,1);
		_bloodSplatter.transform.localPosition = new Vector3 (0,0,0);
		Destroy(_bloodSplatter,4);
	}	
}
