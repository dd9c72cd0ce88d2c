/*
 * Turns this object every frame to face target's current position.
 */
using UnityEngine;

[System.Serializable]
public class LookAtTarget : MonoBehaviour
{

	public GameObject target;

	public void Update (){
		transform.LookAt( target.transform.position );
	}
}
