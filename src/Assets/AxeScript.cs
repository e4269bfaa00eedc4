/*
 * On entering a trigger, the axe checks the name of the object it touched. For "Player2" or
 * "Player" it calls that controller's TakeHit and destroys itself; other objects are only logged
 * and the axe stays.
 */
using UnityEngine;

public class AxeScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		
		Debug.Log ("Hit a " + other.gameObject.name);
		


		// Matching uses the exact GameObject name, so a renamed player object takes no hit.
		if(other.gameObject.name == "Player2"){

			PlayerController2 pController = other.gameObject.GetComponent<PlayerController2>();
			pController.TakeHit();
			Destroy (gameObject);


		} else if (other.gameObject.name == "Player"){

			PlayerController pController = other.gameObject.GetComponent<PlayerController>();
			pController.TakeHit();
			Destroy (gameObject);

		} 

		
	}


}
