/*
 * Fills the ring at 0.4 per second; once full it shows controles and hides painel, repeating that
 * every frame until ResetRing empties it.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class OkButton : MonoBehaviour
{

	public Image ring;
	public GameObject passeio;
	public GameObject painel;
	public GameObject controles;
	
	
	
	// Update is called once per frame
	public void Update (){
		if ( ring.fillAmount < 1 ) {
			ring.fillAmount += 0.4f*Time.deltaTime;
		}
		else {
			controles.active = true;
			painel.active = false;
		}
	}
	
	public void ResetRing (){
		ring.fillAmount = 0;
	}
}
