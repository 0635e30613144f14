/*
 * Turns this object's local rotation toward the player's world rotation by at most 30 degrees per
 * second, so it matches the player's facing rather than aiming at the player's position.
 */
using UnityEngine;

public class LookAtPlayer : MonoBehaviour {
	
	Transform _refPlayer;
	
	float maxDegreesPerSecond=30;
	
	void Start () {
		_refPlayer = (FindObjectOfType(typeof(FindPlayerPosition)) as FindPlayerPosition).gameObject.transform;
	}
	
	void Update () {
		if(_refPlayer!=null){
			transform.localRotation = Quaternion.RotateTowards(transform.localRotation,_refPlayer.rotation, maxDegreesPerSecond * Time.deltaTime);
		}
	}
}
