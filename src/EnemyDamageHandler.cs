using UnityEngine;

/// <summary>
/// Forwards hits to EnemyMovement on enemyRoot; an unset enemyRoot ignores the hit.
/// </summary>
public class EnemyDamageHandler : MonoBehaviour {
	public GameObject enemyRoot;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void ShootOnBodyParts(){
		if(enemyRoot != null){
			enemyRoot.GetComponent<EnemyMovement>().GetShootOnParts();
		}
	}

	public void HeadShot(){
		if(enemyRoot != null){
			enemyRoot.GetComponent<EnemyMovement>().GetHeadShot();
		}
	}
}
