/*
 * Pressing J moves every animation on passeioRoot ten seconds ahead in clip time.
 */
using UnityEngine;

[System.Serializable]
public class Debug : MonoBehaviour
{

	public GameObject passeioRoot;
	

	
	
	public void Start (){
	
	}
	
	
	public void Update (){

		if ( Input.GetKeyDown(KeyCode.J) ) {
			foreach(AnimationState state in passeioRoot.animation) {
        		state.time += 10;
			}
		}
	}
}
