using UnityEngine;

/// <summary>
/// Per-tank hit points; the gun number from GamePlayUI sets how much each hit removes.
/// </summary>
public class TankDamageManager : MonoBehaviour {
	
	float tankHealth=100;
	
	bool isTankCounterAdded;
	
	GamePlayUI _refGamePlayUI;
	
	GamePlayManager _refGamePlayManager;
	
	void Start () {
		_refGamePlayUI = FindObjectOfType(typeof(GamePlayUI)) as GamePlayUI;
		_refGamePlayManager = GameObject.FindGameObjectWithTag("GamePlayManager").GetComponent<GamePlayManager>();
	}
	
	public void TankDamage(){
		if(_refGamePlayUI!=null){
			// Guns 1 to 3 take one point per hit; gun 4, the rocket launcher, destroys the tank in
			// one hit.
			switch(_refGamePlayUI.selectedGun){
				case 1 :tankHealth = tankHealth-1;break;
				case 2 :tankHealth = tankHealth-1;break;
				case 3 :tankHealth = tankHealth-1;break;
				case 4 :tankHealth=0;break;
			}
			
			if(tankHealth<=0){
				tankHealth=0;
				AddTankDestroyedCounter();
			}
		}
	}
	
	/// <summary>
	/// The flag counts the kill once even though the tank stays for 0.3 s after the hit.
	/// </summary>
	void AddTankDestroyedCounter(){
		
		if(isTankCounterAdded){
			return;
		}
		
		if(_refGamePlayManager!=null){
			_refGamePlayManager.NPCKilled(2);
			
			Destroy(gameObject,0.3f);
			
			isTankCounterAdded = true;
		}
	}
}
