/*
 * When the ring fills after about 2.5 seconds, fades the panel and ring, plays Intro then passeio,
 * shows backPanel, and from then on thickens the fog each frame.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class StartExperience : MonoBehaviour
{

	public Image panel;
	public Image ring;
	public bool startou;
	public GameObject passeio;
	public GameObject backPanel;
	
	
	
	public void FadeCanvas (){
		panel.CrossFadeAlpha(0, 2, false);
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
				passeio.animation.Play("Intro");
				// CompleteOthers makes passeio start only after Intro finishes.
				passeio.animation.PlayQueued("passeio", QueueMode.CompleteOthers);
				backPanel.SetActive(true);
			}
		}
		else {
			if ( RenderSettings.fogDensity < 0.1f ) {
				// Growth is proportional to density, about 12 percent per second, so 0.05 reaches
				// 0.1 in roughly six seconds.
				RenderSettings.fogDensity += 0.12f*Time.deltaTime*RenderSettings.fogDensity;
			}

		}
	}

	public void ResetRing (){
		ring.fillAmount = 0;
	}
}
