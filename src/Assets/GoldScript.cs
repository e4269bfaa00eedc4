using UnityEngine;

public class GoldScript : MonoBehaviour {
	
	//this is here so we can access these attributes from the gameLogic class
	public int goldAmount;
	
	// Use this for initialization
	void Start () {
		if(tag=="light"){
			//Generates a small random gold amount
			goldAmount = Random.Range (1,3);
			
		}else if(tag=="medium"){
			
			//Generates a medium random gold amount
			goldAmount = Random.Range (4,7);
			
		}else if(tag=="heavy") {
			
			//Generates a large random gold amount
			goldAmount = Random.Range (8, 12);
			
		}else{
			
			Debug.Log ("Connot fill treasure bag");
		}
		
	}
}
