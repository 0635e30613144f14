/*
 * Draws a translucent red unit cube at the object when selected.
 */
using UnityEngine;

public class DrawGizmosOnEditor : MonoBehaviour {

	void OnDrawGizmosSelected() {
		Gizmos.color = new Color(1,0,0,0.5f);
		Gizmos.DrawCube(transform.position, new Vector3(1, 1, 1));

	}
}
