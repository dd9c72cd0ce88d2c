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
	}
	
	public void OnTriggerExit (){
		exited = true;
	}
	
	
	public void Update (){
		if ( exited == true ) {
			i += Time.deltaTime;
			// Hides the object three seconds after exit; a re-entry during that time does not
			// cancel the countdown.
			if ( i > 3 ) {
				i = 0;
				objeto.active = false;
				exited = false;
			}

		}
	}
}
