/*
 * Plays baleia's "boca" clip when a collider enters this trigger and "default" when it leaves.
 */
using UnityEngine;

[System.Serializable]
public class AnimationTrigger : MonoBehaviour
{

	public GameObject baleia;
	
	
	
	
	public void OnTriggerEnter (){
		baleia.animation.Play("boca");
	}
	
	public void OnTriggerExit (){
		baleia.animation.Play("default");
	}
}
