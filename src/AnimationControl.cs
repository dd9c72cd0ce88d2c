/*
 * Ramps every animation state on passeio toward speed 1 or -1, depending on whether Forward or
 * Backwards was called last.
 */
using UnityEngine;

[System.Serializable]
public class AnimationControl : MonoBehaviour
{

	public GameObject passeio;
	public bool forward;

	
	
	
	
	public void Update (){
		if ( forward ) {
			foreach(AnimationState state in passeio.animation) {
				if ( state.speed < 1 ) {
					// At 2 per second, going from -1 to 1 takes about one second.
					state.speed += 2*Time.deltaTime;
				}
			}
		}
		else {
			foreach(AnimationState state in passeio.animation) {
				if ( state.speed > -1 ) {
					state.speed -= 2*Time.deltaTime;
				}
			}
		}
	}

	public void Forward (){
		forward = true;
	}
	
	public void Backwards (){
		forward = false;
	}
}
