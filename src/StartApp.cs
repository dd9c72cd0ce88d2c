using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class StartApp : MonoBehaviour
{

	public float i;
	public Image logo;
	public Image instructImage;
	public Text instructText;


	
	
	
	public void Start (){
		instructImage.CrossFadeAlpha(0, 0, false);
		instructText.CrossFadeAlpha(0, 0, false);
	}
	
	
	public void Update (){
		i += Time.deltaTime;
		// Each step fires only inside a 0.1 second window, so a frame longer than that skips it.
		if ( i > 2 && i < 2.1f ) {
			logo.CrossFadeAlpha(0, 1f, false);
		}
		else {
			if ( i > 3 && i < 3.1f ) {
				instructImage.CrossFadeAlpha(1, 1, false);
				instructText.CrossFadeAlpha(1, 1, false);
			}
			else {
				if ( i > 10 && i < 10.1f ) {
					instructImage.CrossFadeAlpha(0, 1, false);
					instructText.CrossFadeAlpha(0, 1, false);
				}
				else {

					// The scene loads at twelve seconds, after the instructions fade out from ten.
					if ( i > 12 ) {
						Application.LoadLevel("Whale.experience");
					}
				}
			}
		}
	}
}
