/*
 * Fills the ring at 0.4 per second, about 2.5 seconds from empty, then reloads the
 * Whale.experience scene.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ResetButton : MonoBehaviour
{

	public Image ring;
	
	
	
	// Update is called once per frame
	public void Update (){
		if ( ring.fillAmount < 1 ) {
			ring.fillAmount += 0.4f*Time.deltaTime;
		}
		else {
			Application.LoadLevel("Whale.experience");
		}
	}
	
	public void ResetRing (){
		ring.fillAmount = 0;
	}
}
