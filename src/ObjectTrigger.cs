/*
 * Shows objeto while something is inside this trigger and hides it three seconds after the last
 * exit; re-entering resets the countdown.
 */
using UnityEngine;

[System.Serializable]
public class ObjectTrigger : MonoBehaviour
{

	public GameObject objeto;
	public float i;
	public bool exited;
	

	
	
	public void Start (){
		objeto.active = false;
	}
	
	public void OnTriggerEnter (){
		objeto.active = true;
		exited = false;
		i = 0;
	}
	
	public void OnTriggerExit (){
		exited = true;
	}
	
	
	public void Update (){
		if ( exited == true ) {
			i += Time.deltaTime;
			if ( i > 3 ) {
				i = 0;
				objeto.active = false;
				exited = false;
			}

		}
	}
}
