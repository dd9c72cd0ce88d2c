/*
 * Fades the model's first material: entering this trigger sets state 1 so Update lowers alpha
 * toward maxAlpha, and leaving sets state 2 so it rises back toward 1.
 */
using UnityEngine;

[System.Serializable]
public class AlphaTexture : MonoBehaviour {

	public GameObject model;

	public Material mat1;


	public int state;

	public float maxAlpha;


	
	
	public void Start (){
		mat1 = model.renderer.materials[0];
		var col = mat1.color;  
	    col.a = 1;  
	    mat1.color = col;// Tune this value between 1 and 0.
		state = 0;
	
	}
	
	public void OnTriggerEnter (){
		state = 1;

	}
	
	public void OnTriggerExit (){
		state = 2;
	}
	
	
	public void Update (){
		if ( state == 2 ) {
			if ( mat1.color.a < 1 ) {
				var col = mat1.color;
				// Alpha changes by one unit per second and may pass its bound by one frame's step.
				col.a += Time.deltaTime;
				mat1.color = col;
			}
		}
		else if ( state == 1 ) {
			if ( mat1.color.a > maxAlpha ) {
				var col = mat1.color;
				col.a -= Time.deltaTime;
				mat1.color = col;
			}
		
		}
	}
	
}
