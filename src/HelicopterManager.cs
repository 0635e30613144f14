/*
 * Handles a helicopter's destruction: it reports the kill to the tagged GamePlayManager, spawns a
 * two-second flame effect, and removes the helicopter 0.3 s later.
 */
using UnityEngine;

public class HelicopterManager : MonoBehaviour {
	
	public GameObject flameParticle;
	
	bool isHeliCounterAdded;
	
	GamePlayManager _refGamePlayManager;
	
	// Use this for initialization
	void Start () {
		_refGamePlayManager = GameObject.FindGameObjectWithTag("GamePlayManager").GetComponent<GamePlayManager>();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void HelicopterDestroyer(){
		AddHelicopterDestroyedCounter();
	}
	
	void AddHelicopterDestroyedCounter(){
		
		// Hits that arrive during the 0.3 s before removal return here, so the kill counts only
		// once.
		if(isHeliCounterAdded){
			return;
		}
		
		if(_refGamePlayManager!=null){
			_refGamePlayManager.NPCKilled(3);
			
			if(flameParticle!=null){
				GameObject _flameParticle = Instantiate(flameParticle, transform.position, transform.rotation) as GameObject;
				Destroy(_flameParticle,2);
			}
			
			Destroy(gameObject,0.3f);
		
			isHeliCounterAdded = true;
		}
	}
}
