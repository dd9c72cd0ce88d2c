/*
 * Turns this object every frame to face the world origin.
 */
using UnityEngine;

[System.Serializable]
public class LookAtZero : MonoBehaviour
{

	public void Update (){
		transform.LookAt( Vector3.zero );
	}
}
