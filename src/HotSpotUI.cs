/*
 * Fades the image and text in over two seconds when the hotspot's audio starts and out when it
 * stops; state records which fade was last started so each runs once.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class HotSpotUI : MonoBehaviour
{

	public Image image;
	public Text text;
	public GameObject hotspot;
	public int state;


	
	
	
	public void Start (){
		// A zero-duration fade hides both at once.
		image.CrossFadeAlpha(0, 0, false);
		text.CrossFadeAlpha(0, 0, false);
	}
	
	
	public void Update (){
		if ( hotspot.audio.isPlaying == false ) {
			if ( state == 1 ) {
				image.CrossFadeAlpha(0, 2, false);
				text.CrossFadeAlpha(0, 2, false);
				state = 0;
			}
		}
		else {
			if (state == 0) {
				image.CrossFadeAlpha(1, 2, false);
				text.CrossFadeAlpha(1, 2, false);
				state = 1;
			}
		}
	}
}
