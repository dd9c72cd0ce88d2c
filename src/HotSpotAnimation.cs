/*
 * Pauses the ride during hotspot narration: entering any collider except 9_freemode starts its
 * audio, and while inside, passeio slows to a stop and ambient volume drops as that audio plays.
 */
using UnityEngine;

[System.Serializable]
public class HotSpotAnimation : MonoBehaviour
{

	public GameObject passeio;
	public GameObject ambientSound;
	
	
	
	public void OnTriggerEnter ( Collider  other  ){
		if (other.name != "9_freemode") {
			other.audio.Play();
		}
	}
	
	public void OnTriggerStay ( Collider  other  ){
		if (other.name != "9_freemode") {
			// Once the narration ends, speed climbs back to 1 and ambient volume back to about
			// 0.675.
			if (other.audio.isPlaying == false ) {
				foreach(AnimationState state in passeio.animation) {
					if ( state.speed < 1 ) {
						state.speed += 2*Time.deltaTime;
					}
				}
				if ( ambientSound.audio.volume < 0.675f ) {
					ambientSound.audio.volume += 2*Time.deltaTime;
				}
			}
			else {
				foreach(AnimationState state in passeio.animation) {
					if ( state.speed > 0 ) {
						// Mathf.Max keeps speed from going below zero, which would play the ride
						// backwards.
						state.speed = Mathf.Max(0, state.speed - 2*Time.deltaTime);
					}
				}
				if ( ambientSound.audio.volume > 0.1f ) {
					ambientSound.audio.volume -= 2*Time.deltaTime;
				}
			}

		
		
		}
	}
}
