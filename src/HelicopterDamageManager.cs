/*
 * Counts hits on a helicopter and asks its HelicopterManager to destroy it once its health reaches
 * zero.
 */
using UnityEngine;

public class HelicopterDamageManager : MonoBehaviour {
	
	public HelicopterManager _refHelicopterManager;
	
	float HeliHealth=100;
	
	GamePlayUI _refGamePlayUI;
	
	void Start () {
		_refGamePlayUI = FindObjectOfType(typeof(GamePlayUI)) as GamePlayUI;
	}
	
	public void HelicopterDamage(){
		if(_refGamePlayUI!=null){
			// Guns 1 to 3 each take off 1 of 100, so it takes 100 hits; gun 4 destroys it at once.
			switch(_refGamePlayUI.selectedGun){
				case 1 :HeliHealth = HeliHealth-1;break;
				case 2 :HeliHealth = HeliHealth-1;break;
				case 3 :HeliHealth = HeliHealth-1;break;
				case 4 :HeliHealth=0;break;
			}
			
			if(HeliHealth<=0){
				HeliHealth=0;
				if(_refHelicopterManager!=null){
					_refHelicopterManager.HelicopterDestroyer();
				}
			}
		}
	}
}
