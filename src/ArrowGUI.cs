/*
 * Destroys whatever game object enters this trigger and logs "contact".
 */
using UnityEngine;

[System.Serializable]
public class ArrowGUI : MonoBehaviour
{

	public void OnTriggerEnter ( Collider  other  ){
		Destroy(other.gameObject); 
		print("contact");
	}
}
