/*
 * Drives an enemy that runs along its nav mesh agent toward the FindPlayerPosition object and
 * stops within 15 units. At that point it starts an Invoke-driven loop: AttackOnPlayer schedules
 * Fire after 3–5 s. Fire damages the player, flashes the muzzle and schedules AttackOnPlayer again
 * after 1.09 s. Either hit method takes 100 from 100 health, so one hit kills. Death cancels the
 * loop, counts the kill once and destroys the object after its death animation.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour {
	private NavMeshAgent agent;
	private FindPlayerPosition _refFindPlayerPosition;
	private Animation enemyAnim;
	/// <summary>
	/// Used both as the agent's stopping distance and as the attack range in Update.
	/// </summary>
	private float agentStoppingDistance = 15;
	private float enemyHealth = 100;
	private bool isDieCounted;
	public GameObject muzzleFlash;
	private bool isStartsAtacking;
	private int fireCount;
	private GamePlayManager _refGamePlayManager;
	// Use this for initialization
	void Start () {
		agent = GetComponent<NavMeshAgent>();
		agent.stoppingDistance = agentStoppingDistance;
		_refFindPlayerPosition = FindObjectOfType<FindPlayerPosition>();
		enemyAnim = gameObject.GetComponent<Animation>();

		// Start needs an object tagged GamePlayManager that holds a GamePlayManager component.
		_refGamePlayManager = GameObject.FindGameObjectWithTag("GamePlayManager").GetComponent<GamePlayManager>();

		if(enemyAnim != null){
			enemyAnim.Play("Run");
		}

	}

	// Update is called once per frame
	void Update () {

		// A dead enemy neither moves nor starts attacking again.
		if(GamePlayManager.isGamePaused || enemyHealth <= 0){
			return;
		}

		if(_refFindPlayerPosition != null){

			// The enemy turns to face the player every frame, even while stopped.
			transform.LookAt(_refFindPlayerPosition.gameObject.transform.position);

			if(Vector3.Distance(_refFindPlayerPosition.gameObject.transform.position,agent.transform.position) > agentStoppingDistance){
				agent.SetDestination(_refFindPlayerPosition.gameObject.transform.position);
			}
			else{
				agent.Stop();

				// isStartsAtacking is never cleared, so Update enters the attack loop once. Later
				// attacks come from Fire rescheduling AttackOnPlayer.
				if(!isStartsAtacking){
					isStartsAtacking = true;
					AttackOnPlayer();
				}

			}
		}
	}

	void AttackOnPlayer(){
		if(GamePlayManager.isGamePaused){
			return;
		}

		// Cancelling first keeps at most one pending Fire.
		CancelInvoke("Fire");

		enemyAnim.Stop("Run");
		if(enemyAnim != null){
			enemyAnim.Blend("Combat_mode");
		}
		float delayTime = Random.Range(3.0f,5);

		Invoke("Fire",delayTime);
	}

	void Fire(){

		if(GamePlayManager.isGamePaused){
			return;
		}

		if(_refGamePlayManager != null){
			_refGamePlayManager.DamageToPlayer();
		}

		if(enemyAnim != null){
			enemyAnim.Blend("Fire_standing");
		}
		MuzzleFlash();

		CancelInvoke("AttackOnPlayer");
		Invoke("AttackOnPlayer",1.09f);
	}

	void MuzzleFlash(){

		if(GamePlayManager.isGamePaused){
			return;
		}

		// The flash chain runs at 0.2 s intervals. Called from Fire at t=0, the count becomes 1,
		// then 2 at 0.2 s and 3 at 0.4 s. At 0.6 s it resets to 0 and stops.
		if(fireCount < 3){
			muzzleFlash.SetActive(true);
			fireCount++;
			
			CancelInvoke("MuzzleFlash");
			Invoke("MuzzleFlash",0.2f);
			
		}
		else if(fireCount >= 3){

			CancelInvoke("MuzzleFlash");
			fireCount= 0;
		}
	}

	public void GetShootOnParts(){

		if(GamePlayManager.isGamePaused){
			return;
		}

		// Health starts at 100, so this first hit always brings it to 0.
		enemyHealth = enemyHealth - 100.0f;

		if(enemyHealth <= 0){
			enemyHealth = 0;
			enemyAnim.Stop();
			enemyAnim.Play("Daying_on_belt");
			AddNPCDiedCounter();
			agent.Stop();
			CancelInvoke("AttackOnPlayer");
			CancelInvoke("Fire");

			// The 3.16 s delay leaves time for the death animation to play.
			Destroy(gameObject,3.16f);
		}
	}

	public void GetHeadShot(){

		if(GamePlayManager.isGamePaused){
			return;
		}

		enemyHealth = enemyHealth - 100.0f;

		if(enemyHealth <= 0){
			enemyHealth = 0;
			enemyAnim.Stop();
			enemyAnim.Play("Daying_on_back");
			AddNPCDiedCounter();
			agent.Stop();
			CancelInvoke("AttackOnPlayer");
			CancelInvoke("Fire");
			
			CancelInvoke("GenerateHeadShotText");
			// The head-shot label appears 0.1 s later, within the 1.07 s before the enemy is
			// destroyed.
			Invoke("GenerateHeadShotText",0.1f);

			Destroy(gameObject,1.07f);
		}
	}

	void GenerateHeadShotText(){

		if(GamePlayManager.isGamePaused){
			return;
		}

		// No label is spawned while any object named hstxt exists.
		if(GameObject.Find("hstxt")){
			return;
		}

		GameObject headShotText = Instantiate(Resources.Load("HeadShot"),new  Vector3(0, 0, 0), Quaternion.Euler(0,0,0)) as GameObject;
		headShotText.transform.parent = FindObjectOfType<UIRoot>().gameObject.transform;
		headShotText.transform.localScale = new Vector3(1,1,1);
		headShotText.transform.localPosition = new Vector3(0,0,0);

		// The label removes itself after 0.8 s.
		Destroy(headShotText,0.8f);
	}

	void AddNPCDiedCounter(){

		// A dead enemy can be hit again before it is destroyed, so this flag makes NPCKilled run
		// only once.
		if(isDieCounted){
			return;
		}

		isDieCounted = true;

		_refGamePlayManager.NPCKilled(1);
	}
}
