/*
 * Runs a timed intro from scene start: the logo fades out at 2 seconds, instructions fade in at 3
 * and out at 10, then Whale.experience loads after 12.
 */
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
		// Checking the previous frame's time fires each fade only on the one frame that crosses
		// its mark.
		if ( i > 2 && i - Time.deltaTime <= 2 ) {
			logo.CrossFadeAlpha(0, 1f, false);
		}
		else {
			if ( i > 3 && i - Time.deltaTime <= 3 ) {
				instructImage.CrossFadeAlpha(1, 1, false);
				instructText.CrossFadeAlpha(1, 1, false);
			}
			else {
				if ( i > 10 && i - Time.deltaTime <= 10 ) {
					instructImage.CrossFadeAlpha(0, 1, false);
					instructText.CrossFadeAlpha(0, 1, false);
				}
				else {

					if ( i > 12 ) {
						Application.LoadLevel("Whale.experience");
					}
				}
			}
		}
	}
}
