/*
 * On any entering collider, switches from the guided ride to instructions and freezes every
 * passeioRoot animation at speed zero.
 */
using UnityEngine;

[System.Serializable]
public class FreeRideMode : MonoBehaviour
{

	public GameObject passeio;
	public GameObject hotspots;
	public GameObject instrucoes;
	public GameObject passeioRoot;
	
	
	
	
	public void OnTriggerEnter ( Collider  other  ){
		//stops the passeio animation and start the instructions
		passeio.GetComponent<HotSpotAnimation>().enabled = false;
		hotspots.active = false;
		instrucoes.active = true;
		foreach(AnimationState state in passeioRoot.animation) {
			state.speed = 0;
		}
		
		// Disabling this collider means the switch happens only once.
		collider.enabled = false;
	}
}
