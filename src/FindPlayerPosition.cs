/*
 * Empty marker; EnemyMovement finds it and chases its transform.
 */
using UnityEngine;

public class FindPlayerPosition : MonoBehaviour {

}
