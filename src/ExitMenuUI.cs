/*
 * Runs the exit-confirmation dialog. Yes plays the click sound and quits after 0.1 s. No, or the
 * Escape key, rebuilds the MainMenu prefab under the UIRoot and destroys this dialog.
 */
using UnityEngine;
using System.Collections;

public class ExitMenuUI : MonoBehaviour {
	private SoundManager _soundManger;
	// Use this for initialization
	void Start () {
		if(_soundManger == null && FindObjectOfType<SoundManager>()){
			_soundManger = FindObjectOfType<SoundManager>();
		}
	}

	void Play_ClickBtn(){
		if(_soundManger != null){
			_soundManger.SendMessage("Btn_Click",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void Btn_Yes(){
		StartCoroutine(BehaveAccordingToNature(1));
	}

	public void Btn_No(){
		StartCoroutine(BehaveAccordingToNature(2));
	}
	
	IEnumerator BehaveAccordingToNature(int action){
		
		Play_ClickBtn();
		if(action == 1){
			yield return new WaitForSeconds(0.1f);
			Application.Quit();
		}
		
		if(action == 2){
			// The main menu is spawned fresh from Resources and reset to the root's origin, as the
			// loading screen is elsewhere.
			GameObject mainMenu = Instantiate(Resources.Load("MainMenu"),new  Vector3(0, 0, 0), Quaternion.Euler(0,0,0)) as GameObject;
			mainMenu.transform.parent = FindObjectOfType<UIRoot>().gameObject.transform;
			mainMenu.transform.localScale = new Vector3(1,1,1);
			mainMenu.transform.localPosition = new Vector3(0,0,0);
			
			Destroy(gameObject);
			Resources.UnloadUnusedAssets();
			yield return new WaitForSeconds(0.2f);
		}
		

	}

	void Update () {
		// Escape takes the same path as the No button.
		if(Input.GetKeyDown(KeyCode.Escape)){
			StartCoroutine(BehaveAccordingToNature(2));
		}
	}
}
