/*
 * Runs the level-select screen. Start reads the mission and unlock progress from PlayerPrefs,
 * shows the chosen mission's ten buttons, and marks each one open or locked. A click, passed on by
 * LevelIndexNumber, either stores SelectedLevels, shows a loading screen and loads GamePlay 2 s
 * later, or shows a brief locked notice. The back button replaces this screen with the
 * mission-select prefab.
 */
using UnityEngine;
using System.Collections;

public class LevelSelection : MonoBehaviour {
	
	//SoundManager
	SoundManager _soundManger;
	
	public UIButton[] levelBtns;
	public UILabel[] levelLabels;
	
	/// <summary>
	/// Holds one more than the highest open level, so a value of 3 opens levels 1 and 2.
	/// </summary>
	int unlockedLevels;
	
	int selectedMission;
	
	#region Start
	void Start(){
		unlockedLevels = PlayerPrefs.GetInt("TotalUnlockLevels",1);
		
		selectedMission = PlayerPrefs.GetInt("SelectedMission",1);
		
		// Each mission shows ten buttons: mission 1 uses indices 1 to 10, mission 2 uses 11 to 20,
		// and mission 3 uses 21 to 30. Index 0 is skipped, so mission 3 needs at least 31 buttons.
		// Any other mission value shows no buttons.
		if(selectedMission==3){
			for(int i=21;i<31;i++){
				levelBtns[i].gameObject.SetActive(true);	
			}
		}else if(selectedMission==2){
			for(int i=11;i<21;i++){
				levelBtns[i].gameObject.SetActive(true);	
			}
			
		}else if(selectedMission==1){
			for(int i=1;i<11;i++){
				levelBtns[i].gameObject.SetActive(true);	
			}
		}
		
		
		// Returning here after playing the highest unlocked level unlocks the next one: with
		// SelectedLevels 4 or 5 and unlocked 5, unlocked becomes 6 and levels 1 to 5 are playable;
		// with SelectedLevels 7, levels 1 to 7 are.
		// Before any level was played, this unlocks level 1.
		if(PlayerPrefs.GetInt("SelectedLevels",0)>=unlockedLevels-1){
				unlockedLevels = Mathf.Max(unlockedLevels,PlayerPrefs.GetInt("SelectedLevels",0));
				unlockedLevels++;
				PlayerPrefs.SetInt("TotalUnlockLevels",unlockedLevels);
		}
		
		// Covers every button, visible or not. Open levels show their number, and locked levels
		// have their label hidden.
		for(int i=1;i<levelBtns.Length;i++){
			
			if(unlockedLevels>i){
				levelLabels[i].text = i+"";
				levelBtns[i].normalSprite = "level_box";
				levelBtns[i].hoverSprite = "level_box1";
				levelBtns[i].pressedSprite = "level_box1";
				levelBtns[i].disabledSprite = "level_box1";
			}else{
				levelLabels[i].gameObject.SetActive(false);
				levelBtns[i].normalSprite = "level_box_locked";
				levelBtns[i].hoverSprite = "level_box_locked1";
				levelBtns[i].pressedSprite = "level_box_locked1";
				levelBtns[i].disabledSprite = "level_box_locked1";
			}
		}
		
		//_SoundManger Reference
		if(_soundManger==null && FindObjectOfType(typeof(SoundManager))){
			_soundManger = FindObjectOfType(typeof(SoundManager)) as SoundManager;
		}
	}
	#endregion
	
	#region Sound
	void Play_ClickBtn(){
		if(_soundManger!=null){
			_soundManger.SendMessage("Btn_Click",SendMessageOptions.DontRequireReceiver);	
		}
	}
	#endregion
	
	public void LevelClicked(int levelNumber){
		
		Play_ClickBtn();
		
		// Uses the count set in Start, so a level is playable only if it was open when this screen
		// loaded.
		if(unlockedLevels>levelNumber){
			PlayerPrefs.SetInt("SelectedLevels",levelNumber);
			levelBtns[levelNumber].normalSprite = "level_box";
			levelBtns[levelNumber].hoverSprite = "level_box1";
			levelBtns[levelNumber].pressedSprite = "level_box1";
			levelBtns[levelNumber].disabledSprite = "level_box1";
			GameObject loadingScreen = Instantiate (Resources.Load("LoadingScreen"),new Vector3(0,0,0),Quaternion.Euler(0,0,0)) as GameObject;
			loadingScreen.transform.parent = FindObjectOfType<UIRoot>().gameObject.transform;
			loadingScreen.transform.localScale = new Vector3 (1,1,1);
			loadingScreen.transform.localPosition = new Vector3 (0,0,0);
			
			
			Resources.UnloadUnusedAssets();
			
			// CancelInvoke keeps a double click from scheduling two scene loads.
			CancelInvoke("LoadGamePlay");
			Invoke("LoadGamePlay",2);
		}else{
			levelBtns[levelNumber].normalSprite = "level_box_locked";
			levelBtns[levelNumber].hoverSprite = "level_box_locked1";
			levelBtns[levelNumber].pressedSprite = "level_box_locked1";
			levelBtns[levelNumber].disabledSprite = "level_box_locked1";
			
			//Generate Level Locked Message Pop Up
			GameObject levelLocked = Instantiate (Resources.Load("LevelLocked"),new Vector3(0,0,0),Quaternion.Euler(0,0,0)) as GameObject;
			// The locked notice is parented to the object named Level_ plus the number and is
			// removed after 0.8 s.
			levelLocked.transform.parent = GameObject.Find("Level_"+levelNumber).transform;
			levelLocked.transform.localScale = new Vector3 (1,1,1);
			levelLocked.transform.localPosition = new Vector3 (0,0,0);
			Destroy(levelLocked,0.8f);
		}	
	}
	
	void LoadGamePlay(){
		Application.LoadLevel("GamePlay");	
	}
	
	#region Back Button
	public void BackToMainMenu(){
		StartCoroutine(BehaveAccordingToNature(1));
	}
	#endregion
	
	#region BehaveAccordingToNature
	IEnumerator BehaveAccordingToNature(int action){
		
		Play_ClickBtn();
		if(action==1){
			
			GameObject missionSlection = Instantiate (Resources.Load("MissionSelection"),new Vector3(0,0,0),Quaternion.Euler(0,0,0)) as GameObject;
			missionSlection.transform.parent = FindObjectOfType<UIRoot>().gameObject.transform;
			missionSlection.transform.localScale = new Vector3 (1,1,1);
			missionSlection.transform.localPosition = new Vector3 (0,0,0);
			
			// Destroy takes effect at the end of the frame, after the MissionSelection screen has
			// been added in its place.
			Destroy(gameObject);
			
			Resources.UnloadUnusedAssets();	
			yield return new WaitForSeconds(0.2f);
		}
	}
	#endregion
}
