/*
 * Fills the ring at 0.4 per second, about 2.5 seconds from empty, then fades it out; startou keeps
 * the fade from repeating.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class HotSpot : MonoBehaviour
{

	public Image ring;
	public bool startou;
	public string titulo;
	public Text tituloCanvas;
	
	
	
	
	public void Start (){
		// Copies the configured title onto the canvas text once.
		tituloCanvas.text = titulo;
	}

	public void FadeCanvas(){
		ring.CrossFadeAlpha(0, 2, false);
	}
	
	public void Update (){
		if ( startou == false ) {
			if ( ring.fillAmount < 1 ) {
				ring.fillAmount += 0.4f*Time.deltaTime;
			}
			else {
				FadeCanvas();
				startou = true;
			}
		}
	}

	public void ResetRing (){
		ring.fillAmount = 0;
	}
}
