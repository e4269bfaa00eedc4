using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//This class handles the random generation of gold, the detection of blockage and the distance a player can move via a call from PlayerController
public class GameLogic : MonoBehaviour {
	
	//List of fallen axes in scene, allows us to store them
	public List<Transform> fallenAxes = new List<Transform>();

	//Empty gameobjects holding the position of the environmental blockers, this can be removed in the pre alpha
	public GameObject EnvironmentalBlockers;
	
	//Working List of environmental blockers, this will need to be sorted
	private List<Transform> Blockers = new List<Transform>();

	//Working List of gold, this allows us to store it
	private List<Transform> Golds = new List<Transform>();
	
	//Gold types, the 3 gold prefabs
	public GameObject[] GoldTypes;
	
	//Gold needs to spawn, this was designed with magic numbers for arena size but can be changed to 8 and 4 for a default
	public int GoldToSpawn = 4;
	
	//These are the ONLY valid x and Z spawn points for our gold based on the current arena size (-10 -> 10 grid), less we need to do Raycast collision but coord mapping is really fast and light
	private int[] goldSpawnPosX = new int[] { -50, -40, -30, -20, -10, 0, 10, 20, 30, 40, 50 };
	/// <summary>
	/// The spawn grid spacing is 10 on both axes: x covers -50 to 50 and z covers -20 to 20.
	/// </summary>
	private int[] goldSpawnPosZ = new int[] { -20, -10, 0, 10,  20};

	private Transform[] goldArray = new Transform[10];
	
	//holds the gold Vector3
	private Vector3 GoldSpawnPoint;
	
	//Logic Gold amount, this allows us to call it later.
	public int storedAssets;
	
	//Our Transform for player one, so we do not make a reference call per frame
	private Transform Player1;
	private PlayerController playerController;
	
	//Our Transform for player Two, so we do not make a reference call per frame
	private Transform Player2;
	private PlayerController2 playerController2;

	//Holds teh loseGold() method local position, as this needs to be on the same XZ plane as player
	private Vector3 GoldSpawnLocal;
	
	
	
	/// <summary>
	/// Runs once before the first frame. Players are cached here so the per-move checks avoid Find.
	/// </summary>
	void Start () {
		
		//holds refs to player
		Player1 = GameObject.Find("Player").GetComponent<Transform>();
		// GameObject.Find looks up active objects by exact name. If "Player" is missing or
		// inactive it returns null and the GetComponent call throws.
		playerController = GameObject.Find("Player").GetComponent<PlayerController>();
		Player2 = GameObject.Find("Player2").GetComponent<Transform>();
		// Same lookup for "Player2"; an object with that name must be active in the scene when
		// Start runs.
		playerController2 = GameObject.Find("Player2").GetComponent<PlayerController2>();     

		//Moves the prefabs into a workable list
		Transform[] Blocks = EnvironmentalBlockers.GetComponentsInChildren<Transform>();       

		//Adds the list to a better list we are working with, stops us working with null values
		foreach(Transform BlockTransform in Blocks) {
			
			// GetComponentsInChildren also returns the parent's own Transform, so the position of
			// EnvironmentalBlockers itself is treated as a blocker cell too.
			Blockers.Add (BlockTransform);     
			
		}
		
		
		// This must run after Blockers is filled, since SpawnGold checks each new point against
		// Blockers. Spawning earlier would let gold land on blocked cells.
		SpawnGold ();
		
	}
	
	//Spawns gold when needed
	void SpawnGold(){
		
		//Spawns new gold
		for (int t = 0; t < GoldToSpawn; t++)
		{
						
			//Generates a new Vector3 for our spawn point, without this, it will spawn at the last location
			GoldSpawnPoint = MakeSpawnPoint();

			//Checks random datapoint against the blockers
			foreach(Transform testCoord in Blockers) {
				
				//Figures out if testCoor blocks, if it does it can be new;
				if(testCoord.position.x == GoldSpawnPoint.x) {
					// Float == matches only when a blocker sits exactly on the grid value. Grid
					// values are whole numbers, which floats hold exactly.
					if(testCoord.position.z == GoldSpawnPoint.z) {
						
						//Creates a new datapoint
						GoldSpawnPoint = MakeSpawnPoint();
						
					}
					
				}
				
			}
			
			//Checks datapoint against other golds and generates a random throw if needed
			if (Golds.Count > 0){
				
				//forloop, for every gold item, tests against new datapoint
				foreach (Transform testZone in Golds) {
					if(testZone.position.x == GoldSpawnPoint.x){
						if (testZone.position.z == GoldSpawnPoint.z){
							
							//Creates a new datapoint if it collides with gold.
							GoldSpawnPoint = MakeSpawnPoint();
							
						}
						
					}
				}         
				
				
			}
			
			
			
			
			
			//Light Gold Magic number = 3, i simply took light gold > medium > heavy
			if(t < 3){
				
				//MAkes a gold item and adds it to the gold list
				GameObject goldiePrefab = Instantiate(GoldTypes[t], GoldSpawnPoint, Quaternion.identity) as GameObject;    		
				// With GoldToSpawn = 4 the batch uses GoldTypes[0], [1], [2] and then [0] again.
				// GoldTypes needs at least three entries once GoldToSpawn reaches 3, or this index
				// throws.
				Transform goldiePref = goldiePrefab.GetComponent<Transform>();   	
				// Adding it to Golds makes later points in this batch, later batches and LoseGold
				// avoid this cell.
				Golds.Add (goldiePref);
				
			} else {
				
				//MAkes a gold item and adds it to the gold list
				GameObject goldiePrefab = Instantiate(GoldTypes[0], GoldSpawnPoint, Quaternion.identity) as GameObject;    		
				Transform goldiePref = goldiePrefab.GetComponent<Transform>();   	
				Golds.Add (goldiePref);
				
			}
			
		}
		
		
		
	}
	
	//Biulds a random Vector3 hahahaha, this is used in spawningGold only
	Vector3 MakeSpawnPoint(){
		
		// The int overload of Random.Range excludes its max, so indices run from 0 to Length - 1.
		// The grid gives 11 × 5 = 55 candidate cells, all 10 units apart.
		int rXInt = Random.Range (0, goldSpawnPosX.Length);
		int rZInt = Random.Range (0, goldSpawnPosZ.Length);
		Vector3 rZone = new Vector3 (goldSpawnPosX [rXInt], 0, goldSpawnPosZ [rZInt]);

		return rZone;
		
		
	}
	
	//This function is called from the PlayerController when an axe hits
	public void CheckHit(Transform flyingAxe){

		//Makes us a logic executor
		bool logicCheck = false;

		//each playerController has a avttribute that holds the direction ENUMS
		switch (playerController.axeDirection) {
			
		// Each direction case keeps the same order: arena edge first, then the cell 10 units ahead
		// for a blocker, and MoveAxe is restarted only if neither stops the axe. A stopped axe
		// goes into fallenAxes so CheckSpot can hand it back.
		case PlayerController.AxeDirection.up:
			if(flyingAxe.position.z == playerController.zBountry){
				
				//This prevents the coroutine from executing from the attached playerController
				logicCheck = true;
				
				//Adds the fallen item to a list so we do not have multiple copys in the scene/project
				fallenAxes.Add (flyingAxe);
				
			} else {
				
				//Run through blockages
				foreach(Transform testZone in Blockers) {
					
					//Tests for blockers & the axe path (we test the blocking object a z+10 meters to see if our axe is hitting it, this is due to our co-ord mapping and meshes being in seperate positions)
					if(flyingAxe.position.z+10 == testZone.position.z){
						// The blocker is one step ahead in the travel direction. Example: an axe
						// at x = 20, z = 0 flying up is stopped by a blocker at x = 20, z = 10.
						if(flyingAxe.position.x == testZone.position.x){
							
							//Sets the attached playerController logic null
							logicCheck = true;
							
							//Adds the fallen item to a list so we do not have multiple copys in the scene/project
							fallenAxes.Add (flyingAxe);
							
							//Exit forloop.
							break;
							
						}
					}
					
				}
				
				//If not a hit and not a blocker, the axe animation can be completed as it is still flying
				if(!logicCheck){
					// The coroutine is started by name, so the string must match the method on
					// PlayerController exactly; the compiler does not check it.
					playerController.StartCoroutine("MoveAxe");
				}
				
			}
			break;



		case PlayerController.AxeDirection.down:
			// Bounds are symmetric about the origin, so the bottom edge is the negated zBountry.
			if(flyingAxe.position.z == -playerController.zBountry){
				
				//Set our executor
				logicCheck = true;
				
				//Adds the fallen item to a list so we do not have multiple copys in the scene/project
				fallenAxes.Add (flyingAxe);
				
			} else {
				
				//Run through blockages
				foreach(Transform testZone in Blockers) {
					
					//Tests for blockers & the axe path (we test the blocking object a z+10 meters to see if our axe is hitting it, this is due to our co-ord mapping and meshes being in seperate positions)
					if(flyingAxe.position.z-10 == testZone.position.z){
						if(flyingAxe.position.x == testZone.position.x){
							
							//Set our executor
							logicCheck = true;
							
							//Adds the fallen item to a list so we do not have multiple copys in the scene/project
							fallenAxes.Add (flyingAxe);
							
							//Exit forloop.
							break;
							
						}
					}
					
				}
				
				//If not a hit and not a blocker, the axe animation can be completed as it is still flying
				if(!logicCheck){
					playerController.StartCoroutine("MoveAxe");
				}
				
			}
			break;



		case PlayerController.AxeDirection.right:
			if(flyingAxe.position.x == playerController.xBountry){
				
				//Set our executor
				logicCheck = true;
				
				//Adds the fallen item to a list so we do not have multiple copys in the scene/project
				fallenAxes.Add (flyingAxe);
				
			} else {
				
				//Run through blockages
				foreach(Transform testZone in Blockers) {
					
					//Tests for blockers & the axe path (we test the blocking object a z+10 meters to see if our axe is hitting it, this is due to our co-ord mapping and meshes being in seperate positions)
					if(flyingAxe.position.x+10 == testZone.position.x){
						if(flyingAxe.position.z == testZone.position.z){
							
							//Set our executor
							logicCheck = true;
							
							//Adds the fallen item to a list so we do not have multiple copys in the scene/project
							fallenAxes.Add (flyingAxe);
							
							//Exit forloop.
							break;
							
						}
					}
					
				}
				
				//If not a hit and not a blocker, the axe animation can be completed as it is still flying
				if(!logicCheck){
					playerController.StartCoroutine("MoveAxe");
				}
				
			}
			break;


		case PlayerController.AxeDirection.left:
			if(flyingAxe.position.x == -playerController.xBountry){
				
				//Set our executor
				logicCheck = true;
				
				//Adds the fallen item to a list so we do not have multiple copys in the scene/project
				fallenAxes.Add (flyingAxe);
				
			} else {
				
				// Player2 counts as hit one cell (10 units) to the left of the axe on the same z
				// row. Destroy takes effect at the end of the frame, so the blocker loop below can
				// still read flyingAxe's position. logicCheck is already true, so MoveAxe is not
				// restarted for this axe.
				if(flyingAxe.position.x-10 == Player2.position.x){
					if(flyingAxe.position.z == Player2.position.z){
						
						Debug.Log ("Player Two Hit!");
						//Set our executor
						logicCheck = true;
						
						//destroy this game object
						Destroy(flyingAxe.gameObject);
						
						//Deposit Gold
						playerController2.TakeHit();
						
					}
				}
				
				//Run through blockages
				foreach(Transform testZone in Blockers) {
					
					//Tests for blockers & the axe path (we test the blocking object a z+10 meters to see if our axe is hitting it, this is due to our co-ord mapping and meshes being in seperate positions)
					if(flyingAxe.position.x-10 == testZone.position.x){
						if(flyingAxe.position.z == testZone.position.z){
							
							//Set our executor
							logicCheck = true;
							
							//Adds the fallen item to a list so we do not have multiple copys in the scene/project
							fallenAxes.Add (flyingAxe);
							
							//Exit forloop.
							break;
							
						}
					}
					
				}
				
				//If not a hit and not a blocker, the axe animation can be completed as it is still flying
				if(!logicCheck){
					playerController.StartCoroutine("MoveAxe");
				}
				
			}
			break;
			
		}

	}
	
	
	//This function is called from the PlayerController when an axe hits
	public void CheckHit2(Transform flyingAxe){
		
		//Makes us a logic executor
		bool logicCheck = false;
		
		//each playerController has a avttribute that holds the direction ENUMS
		switch (playerController2.axeDirection) {
			
		// Same rules as CheckHit, read from playerController2's direction and bounds. Stopped axes
		// go into the same shared fallenAxes list, so either player's CheckSpot can pick them up.
		case PlayerController2.AxeDirection.up:
			if(flyingAxe.position.z == playerController2.zBountry){
				
				//This prevents the coroutine from executing from the attached playerController
				logicCheck = true;
				
				//Adds the fallen item to a list so we do not have multiple copys in the scene/project
				fallenAxes.Add (flyingAxe);
				
			} else {
				
				//Run through blockages
				foreach(Transform testZone in Blockers) {
					
					//Tests for blockers & the axe path (we test the blocking object a z+10 meters to see if our axe is hitting it, this is due to our co-ord mapping and meshes being in seperate positions)
					if(flyingAxe.position.z+10 == testZone.position.z){
						if(flyingAxe.position.x == testZone.position.x){
							
							//Sets the attached playerController logic null
							logicCheck = true;
							
							//Adds the fallen item to a list so we do not have multiple copys in the scene/project
							fallenAxes.Add (flyingAxe);
							
							//Exit forloop.
							break;
							
						}
					}
					
				}
				
				//If not a hit and not a blocker, the axe animation can be completed as it is still flying
				if(!logicCheck){
					playerController2.StartCoroutine("MoveAxe");
				}
				
			}
			break;
			
			
			
		case PlayerController2.AxeDirection.down:
			if(flyingAxe.position.z == -playerController2.zBountry){
				
				//Set our executor
				logicCheck = true;
				
				//Adds the fallen item to a list so we do not have multiple copys in the scene/project
				fallenAxes.Add (flyingAxe);
				
			} else {
				
				//Run through blockages
				foreach(Transform testZone in Blockers) {
					
					//Tests for blockers & the axe path (we test the blocking object a z+10 meters to see if our axe is hitting it, this is due to our co-ord mapping and meshes being in seperate positions)
					if(flyingAxe.position.z-10 == testZone.position.z){
						if(flyingAxe.position.x == testZone.position.x){
							
							//Set our executor
							logicCheck = true;
							
							//Adds the fallen item to a list so we do not have multiple copys in the scene/project
							fallenAxes.Add (flyingAxe);
							
							//Exit forloop.
							break;
							
						}
					}
					
				}
				
				//If not a hit and not a blocker, the axe animation can be completed as it is still flying
				if(!logicCheck){
					playerController2.StartCoroutine("MoveAxe");
				}
				
			}
			break;
			
			
			
		case PlayerController2.AxeDirection.right:
			if(flyingAxe.position.x == playerController2.xBountry){
				
				//Set our executor
				logicCheck = true;
				
				//Adds the fallen item to a list so we do not have multiple copys in the scene/project
				fallenAxes.Add (flyingAxe);
				
			} else {
				
				//Run through blockages
				foreach(Transform testZone in Blockers) {
					
					//Tests for blockers & the axe path (we test the blocking object a z+10 meters to see if our axe is hitting it, this is due to our co-ord mapping and meshes being in seperate positions)
					if(flyingAxe.position.x+10 == testZone.position.x){
						if(flyingAxe.position.z == testZone.position.z){
							
							//Set our executor
							logicCheck = true;
							
							//Adds the fallen item to a list so we do not have multiple copys in the scene/project
							fallenAxes.Add (flyingAxe);
							
							//Exit forloop.
							break;
							
						}
					}
					
				}
				
				//If not a hit and not a blocker, the axe animation can be completed as it is still flying
				if(!logicCheck){
					playerController2.StartCoroutine("MoveAxe");
				}
				
			}
			break;
			
			
		case PlayerController2.AxeDirection.left:
			if(flyingAxe.position.x == -playerController2.xBountry){
				
				//Set our executor
				logicCheck = true;
				
				//Adds the fallen item to a list so we do not have multiple copys in the scene/project
				fallenAxes.Add (flyingAxe);
				
			} else {
				
				//Run through blockages
				foreach(Transform testZone in Blockers) {
					
					//Tests for blockers & the axe path (we test the blocking object a z+10 meters to see if our axe is hitting it, this is due to our co-ord mapping and meshes being in seperate positions)
					if(flyingAxe.position.x-10 == testZone.position.x){
						if(flyingAxe.position.z == testZone.position.z){
							
							//Set our executor
							logicCheck = true;
							
							//Adds the fallen item to a list so we do not have multiple copys in the scene/project
							fallenAxes.Add (flyingAxe);
							
							//Exit forloop.
							break;
							
						}
					}
					
				}
				
				//If not a hit and not a blocker, the axe animation can be completed as it is still flying
				if(!logicCheck){
					playerController2.StartCoroutine("MoveAxe");
				}
				
			}
			break;
			
		}
		
	}


	// This Class runs every Time the character moves to check if the playerCharacter can pickup any objects.
	public void CheckSpot(){
		
		//FALLEN AXE COLLECTION
		if(fallenAxes.Count > 0 && playerController.bHasAxe == false){
			
			//Run through the loop and find that axe brother
			foreach (Transform axe in fallenAxes) {
				// Pickup matches on x and z only; y is ignored. This loop is reached only while
				// the player holds no axe.
				if (axe.position.x == Player1.position.x) {
					if (axe.position.z == Player1.position.z) {

						//OK he's found it, give the character the axe
						playerController.GiveAxe();
						
						//destroy the game object (Get Rid of the sprite)
						Destroy(axe.gameObject);

						//remove the instance of the axe from the fallenaxes List
						fallenAxes.Remove(axe);

						// The break is required, not just a shortcut. Remove has changed
						// fallenAxes, and List<T> throws InvalidOperationException on the next
						// step of a foreach once the list has changed. It also limits pickup to
						// one axe per call.
						break;
						
					}
				}	
			}   
			
		}
		
		//GOLD COLLECTION
		if(Golds.Count > 0) {
			//Check to see if we are standing on some gold
			foreach (Transform goldToAdd in Golds) {
				if (goldToAdd.position.x == Player1.position.x) {
					if (goldToAdd.position.z == Player1.position.z) {
						
						//Add our gold to the list to return back to shrine
						playerController.AddGold(goldToAdd.gameObject);

						//Set gold out of render
						StoreAsset(goldToAdd.gameObject);

						//Check if new gold needs to spawn
						CheckGold();
						
						// One gold is taken per call. It stays in Golds after collection, so the
						// list only grows.
						break;					
					}
				}	
			}   
		}

		//Deposit checking
		if(Player1.transform.position.z == -10 && Player1.transform.position.x == -70 ||
		   Player1.transform.position.z == 0 && Player1.transform.position.x == -70 ||
		   Player1.transform.position.z == 10 && Player1.transform.position.x == -70){
			
			//Deposits
			playerController.StoreGold ();
			Debug.Log ("Left Gold = " + playerController.storedGold + " Right Gold = " + playerController2.storedGold);
			
			//adds gold to storedGold variable of player controller
			
		}

		else if(Player1.transform.position.z == -20 && Player1.transform.position.x == -70 ||
		   Player1.transform.position.z == -30 && Player1.transform.position.x == -70 ||
		   Player1.transform.position.z == 20 && Player1.transform.position.x == -70 ||
		   Player1.transform.position.z == 30 && Player1.transform.position.x == -70){
			
			// At x = -70, z of -10, 0 and 10 deposit gold, while z of ±20 and ±30 rearm the axe.
			// The else-if keeps one tile from doing both.
			playerController.bHasAxe = true;
			playerController.playerAxe.renderer.enabled = true;
			
		}
		
	}
	
	
	// This Class runs every Time the character moves to check if the playerCharacter can pickup any objects.
	public void CheckSpot2(){
		
		//FALLEN AXE COLLECTION
		if(fallenAxes.Count > 0 && playerController2.bHasAxe == false){
			
			//Run through the loop and find that axe brother
			foreach (Transform axe in fallenAxes) {
				if (axe.position.x == Player2.position.x) {
					if (axe.position.z == Player2.position.z) {
						
						//OK he's found it, give the character the axe
						playerController2.GiveAxe();
						
						//destroy the game object (Get Rid of the sprite)
						Destroy(axe.gameObject);
						
						//remove the instance of the axe from the fallenaxes List
						fallenAxes.Remove(axe);

						// As for player one, Remove has changed fallenAxes, so leaving the foreach
						// here avoids the InvalidOperationException the enumerator would raise on
						// its next step.
						break;
						
					}
				}	
			}   
			
		}
		
		//GOLD COLLECTION
		if(Golds.Count > 0) {
			//Check to see if we are standing on some gold
			foreach (Transform goldToAdd in Golds) {
				if (goldToAdd.position.x == Player2.position.x) {
					if (goldToAdd.position.z == Player2.position.z) {
						
						//Add our gold to the list to return back to shrine
						playerController2.AddGold(goldToAdd.gameObject);
						
						//Set gold out of render
						StoreAsset(goldToAdd.gameObject);
						
						//Check if new gold needs to spawn
						CheckGold();
						
						break;					
					}
				}	
			}   
		}
		
		//Deposit checking
		if(Player2.transform.position.z == -10 && Player2.transform.position.x == 70 ||
		   Player2.transform.position.z == 0 && Player2.transform.position.x == 70 ||
		   Player2.transform.position.z == 10 && Player2.transform.position.x == 70){
			
			//Deposits
			playerController2.StoreGold ();
			Debug.Log ("Left Gold = " + playerController.storedGold + " Right Gold = " + playerController2.storedGold);
			
			//adds gold to storedGold variable of player controller
			
		}
		
		else if(Player2.transform.position.z == -20 && Player2.transform.position.x == 70 ||
		   Player2.transform.position.z == -30 && Player2.transform.position.x == 70 ||
		   Player2.transform.position.z == 20 && Player2.transform.position.x == 70 ||
		   Player2.transform.position.z == 30 && Player2.transform.position.x == 70){
			
			// Player two mirror at x = 70: z of -10, 0 and 10 deposit, ±20 and ±30 rearm the axe.
			playerController2.bHasAxe = true;
			playerController2.playerAxe.renderer.enabled = true;
			
		}
		
	}

	//when gold is added we need to store the asset
	void StoreAsset(GameObject asset){
		
		//moves the collected asset out of the arena along the z axis
		Vector3 assetPos = asset.transform.position;
		// Collected gold stays in Golds but is pushed 1100 units along z, far outside the -20 to
		// 20 z range used for spawning. Exact-position checks against players and new spawn points
		// then no longer match it.
		assetPos.z = assetPos.z + 1100;
		asset.transform.position = assetPos;
		
		
	}

	void CheckGold(){
		
		//Makes new gold if we have collected four assets.
		if (storedAssets == 4){
			// Respawn fires only when storedAssets equals 4 exactly, then resets to 0, so each
			// further batch needs four more. A count that jumps past 4 never spawns a batch.
			SpawnGold ();
			storedAssets = 0;
		}
		
		Debug.Log ("storedAssets = " + storedAssets + "Golds = " + Golds.Count);
	}
	
	//This function is called when player one is alerted to want to move
	public void CheckMove(){
		
		//Makes us a logic executor
		bool logicCheck = false;
		
		//Each player has a letter howevere the only difference between controls is the axis so they can be used interchangeably. This fucntion checks first what direction we are going
		switch (playerController.direction) {
			
			
		case PlayerController.Direction.up:
			// At the top edge the move is dropped: Move is not started and the player stays on
			// this cell.
			if(Player1.position.z == playerController.zBountry){
				
				//This prevents the coroutine from executing from the attached playerController
				logicCheck = true;
				
			} else {

				//Run through blockages
				foreach(Transform testZone in Blockers) {
					
					//Tests for blockers & the player path (we test the blocking object a z+10 meters to see if our player is hitting it, this is due to our co-ord mapping and the environmental blocker
					//being in a seperate position
					if(Player1.position.z+10 == testZone.position.z){
						// This looks one cell (10 units) ahead. A blocker at the player's own cell
						// does not stop movement.
						if(Player1.position.x == testZone.position.x){
							
							//Sets the attached playerController logic null
							logicCheck = true;
							
							//Exit forloop.
							break;
							
						}
					}
					
				}
				
				//If not a hit and not a blocker, the animation can be completed as it is still movinge
				if(!logicCheck){
					// Started by name, so "Move" must match the PlayerController method exactly;
					// the compiler does not check it.
					playerController.StartCoroutine("Move");
				}
				
			}
			break;


			
		case PlayerController.Direction.down:
			if(Player1.position.z == -playerController.zBountry){

				//This prevents the coroutine from executing from the attached playerController
				logicCheck = true;
				
			} else {
				
				//Run through blockages
				foreach(Transform testZone in Blockers) {
					
					//Tests for blockers & the player path (we test the blocking object a z+10 meters to see if our player is hitting it, this is due to our co-ord mapping and the environmental blocker
					//being in a seperate position
					if(Player1.position.z-10 == testZone.position.z){
						if(Player1.position.x == testZone.position.x){
							
							//Sets the attached playerController logic null
							logicCheck = true;
							
							//Exit forloop.
							break;
							
						}
					}
					
				}
				
				//If not a hit and not a blocker, the animation can be completed as it is still movinge
				if(!logicCheck){
					playerController.StartCoroutine("Move");
				}

			}
			break;
			
			
			
		case PlayerController.Direction.right:
			if(Player1.position.x == playerController.xBountry){

				//This prevents the coroutine from executing from the attached playerController
				logicCheck = true;

			} else {
				
				//Run through blockages
				foreach(Transform testZone in Blockers) {
					
					//Tests for blockers & the player path (we test the blocking object a z+10 meters to see if our player is hitting it, this is due to our co-ord mapping and the environmental blocker
					//being in a seperate position
					if(Player1.position.x+10 == testZone.position.x){
						if(Player1.position.z == testZone.position.z){
							
							//Sets the attached playerController logic null
							logicCheck = true;
							
							//Exit forloop.
							break;
							
						}
					}
					
				}
				
				//If not a hit and not a blocker, the animation can be completed as it is still movinge
				if(!logicCheck){
					playerController.StartCoroutine("Move");
				}

			}
			break;
			
			
		case PlayerController.Direction.left:
			if(Player1.position.x == -playerController.xBountry){
				
				//This prevents the coroutine from executing from the attached playerController
				logicCheck = true;
				
			} else {
				
				//Run through blockages
				foreach(Transform testZone in Blockers) {
					
					//Tests for blockers & the player path (we test the blocking object a z+10 meters to see if our player is hitting it, this is due to our co-ord mapping and the environmental blocker
					//being in a seperate position
					if(Player1.position.x-10 == testZone.position.x){
						if(Player1.position.z == testZone.position.z){
							
							//Sets the attached playerController logic null
							logicCheck = true;
							
							//Exit forloop.
							break;
							
						}
					}
					
				}
				
				//If not a hit and not a blocker, the animation can be completed as it is still movinge
				if(!logicCheck){
					playerController.StartCoroutine("Move");
				}
				
			}
			break;
			
		}

	}
	
	//This function is called when player two is alerted to want to move
	public void CheckMove2(){
		
		//Makes us a logic executor
		bool logicCheck = false;
		
		//Each player has a letter howevere the only difference between controls is the axis so they can be used interchangeably. This fucntion checks first what direction we are going
		switch (playerController2.direction) {
			
			
		// Same checks as CheckMove, against playerController2 and Player2.
		case PlayerController2.Direction.up:
			if(Player2.position.z == playerController2.zBountry){
				
				//This prevents the coroutine from executing from the attached playerController
				logicCheck = true;
				
			} else {
				
				//Run through blockages
				foreach(Transform testZone in Blockers) {
					
					//Tests for blockers & the player path (we test the blocking object a z+10 meters to see if our player is hitting it, this is due to our co-ord mapping and the environmental blocker
					//being in a seperate position
					if(Player2.position.z+10 == testZone.position.z){
						if(Player2.position.x == testZone.position.x){
							
							//Sets the attached playerController logic null
							logicCheck = true;
							
							//Exit forloop.
							break;
							
						}
					}
					
				}
				
				//If not a hit and not a blocker, the animation can be completed as it is still movinge
				if(!logicCheck){
					playerController2.StartCoroutine("Move");
				}
				
			}
			break;
			
			
			
		case PlayerController2.Direction.down:
			if(Player2.position.z == -playerController2.zBountry){
				
				//This prevents the coroutine from executing from the attached playerController
				logicCheck = true;
				
			} else {
				
				//Run through blockages
				foreach(Transform testZone in Blockers) {
					
					//Tests for blockers & the player path (we test the blocking object a z+10 meters to see if our player is hitting it, this is due to our co-ord mapping and the environmental blocker
					//being in a seperate position
					if(Player2.position.z-10 == testZone.position.z){
						if(Player2.position.x == testZone.position.x){
							
							//Sets the attached playerController logic null
							logicCheck = true;
							
							//Exit forloop.
							break;
							
						}
					}
					
				}
				
				//If not a hit and not a blocker, the animation can be completed as it is still movinge
				if(!logicCheck){
					playerController2.StartCoroutine("Move");
				}
				
			}
			break;
			
			
			
		case PlayerController2.Direction.right:
			if(Player2.position.x == playerController2.xBountry){
				
				//This prevents the coroutine from executing from the attached playerController
				logicCheck = true;
				
			} else {
				
				//Run through blockages
				foreach(Transform testZone in Blockers) {
					
					//Tests for blockers & the player path (we test the blocking object a z+10 meters to see if our player is hitting it, this is due to our co-ord mapping and the environmental blocker
					//being in a seperate position
					if(Player2.position.x+10 == testZone.position.x){
						if(Player2.position.z == testZone.position.z){
							
							//Sets the attached playerController logic null
							logicCheck = true;
							
							//Exit forloop.
							break;
							
						}
					}
					
				}
				
				//If not a hit and not a blocker, the animation can be completed as it is still movinge
				if(!logicCheck){
					playerController2.StartCoroutine("Move");
				}
				
			}
			break;
			
			
		case PlayerController2.Direction.left:
			if(Player2.position.x == -playerController.xBountry){
				
				//This prevents the coroutine from executing from the attached playerController
				logicCheck = true;
				
			} else {
				
				//Run through blockages
				foreach(Transform testZone in Blockers) {
					
					//Tests for blockers & the player path (we test the blocking object a z+10 meters to see if our player is hitting it, this is due to our co-ord mapping and the environmental blocker
					//being in a seperate position
					if(Player2.position.x-10 == testZone.position.x){
						if(Player2.position.z == testZone.position.z){
							
							//Sets the attached playerController logic null
							logicCheck = true;
							
							//Exit forloop.
							break;
							
						}
					}
					
				}
				
				//If not a hit and not a blocker, the animation can be completed as it is still movinge
				if(!logicCheck){
					playerController2.StartCoroutine("Move");
				}
				
			}
			break;
			
		}
		
	}
	
	//Loses the collected gold on a loss
	public IEnumerator LoseGold(){

		// This runs as a coroutine across several frames, so carriedGold must stay unchanged until
		// it finishes. Adding to or removing from it while a gold is in flight makes the foreach
		// throw when it resumes. Each gold gets its own target and flies in turn, so n golds take
		// about n × 0.2 seconds.
		foreach (GameObject gold in playerController.carriedGold) {
			
			//Generates a new Vector3 for our spawn point, without this, it will spawn at the last location
			GoldSpawnLocal = FindLocalSpawn(Player1);
			
			//Checks random datapoint against the blockers
			foreach(Transform blocker in Blockers) {
				
				//Figures out if testCoor blocks, if it does it can be new;
				if(blocker.position.x == GoldSpawnLocal.x) {
					if(blocker.position.z == GoldSpawnLocal.z) {
						
						//Creates a new datapoint
						GoldSpawnLocal = FindLocalSpawn (Player1);
						
					}
					
				}
				
			}
			
			//Checks datapoint against other golds and generates a random throw if needed
			if (Golds.Count > 0){
				
				//forloop, for every gold item, tests against new datapoint
				foreach (Transform goldBag in Golds) {
					// Gold moved away by StoreAsset is still in Golds, but its z is far outside
					// the player's reach, so it never matches here.
					if(goldBag.position.x == GoldSpawnLocal.x){
						if (goldBag.position.z == GoldSpawnLocal.z){
							
							//Creates a new datapoint if it collides with gold.
							GoldSpawnLocal = FindLocalSpawn (Player1);
							
						}
						
					}
				}         
				
				
			}
			
			//checks wether this is too close to the player so it can be picked up instantly
			if(GoldSpawnLocal.x == Player1.position.x) {
				if(GoldSpawnLocal.z == Player1.position.z) {
					
					//Creates a new datapoint
					GoldSpawnLocal = FindLocalSpawn (Player1);
					
				}
			}

			//checks wether this is outside the arena bounds
			while(GoldSpawnLocal.x > playerController.xBountry ||
			   GoldSpawnLocal.x < -playerController.xBountry ||
			   GoldSpawnLocal.z > playerController.zBountry ||
			   GoldSpawnLocal.z < -playerController.zBountry) {
					//Creates a new datapoint
					GoldSpawnLocal = FindLocalSpawn (Player1);
			}

			
			//Simple MOVE function, for the gold being lost
			float t = 0f;
			// The target is fixed before the flight starts; only the start point follows the
			// player.
			Vector3 newPos = GoldSpawnLocal;
			Vector3 tempPos = gold.transform.position; 
			// Each dropped gold takes 0.2 seconds to reach its cell.
			float goldMoveDur = 0.2f;
			
			while(t < 1){
				
				// t reaches 1 after goldMoveDur seconds whatever the frame rate. At 60 fps
				// deltaTime is about 0.0167, so t grows by about 0.083 per frame and the flight
				// takes about 12 frames.
				t += Time.deltaTime / goldMoveDur;
				// The start point is read from the player every frame, so the gold leaves from
				// wherever the player is now, not from where the gold sat. Vector3.Lerp clamps t
				// to 1, so the overshoot on the last frame still lands exactly on newPos.
				tempPos = Vector3.Lerp(Player1.position, newPos, t);
				
				gold.transform.position = tempPos;
				
				// Returning null resumes the loop next frame, which is what spreads the move over
				// time.
				yield return null;
			}
			
			
		} 
		
		//Clears the gold out of the playerController
		playerController.carriedGold.Clear ();
		
	}

	//Loses the collected gold on a loss
	public IEnumerator LoseGold2(){
		
		// This is the player two copy of LoseGold with the same rule:
		// playerController2.carriedGold must not change while this coroutine is suspended between
		// frames.
		foreach (GameObject gold in playerController2.carriedGold) {
			
			//Generates a new Vector3 for our spawn point, without this, it will spawn at the last location
			GoldSpawnLocal = FindLocalSpawn(Player2);
			
			//Checks random datapoint against the blockers
			foreach(Transform blocker in Blockers) {
				
				//Figures out if testCoor blocks, if it does it can be new;
				if(blocker.position.x == GoldSpawnLocal.x) {
					if(blocker.position.z == GoldSpawnLocal.z) {
						
						//Creates a new datapoint
						GoldSpawnLocal = FindLocalSpawn (Player2);
						
					}
					
				}
				
			}
			
			//Checks datapoint against other golds and generates a random throw if needed
			if (Golds.Count > 0){
				
				//forloop, for every gold item, tests against new datapoint
				foreach (Transform goldBag in Golds) {
					if(goldBag.position.x == GoldSpawnLocal.x){
						if (goldBag.position.z == GoldSpawnLocal.z){
							
							//Creates a new datapoint if it collides with gold.
							GoldSpawnLocal = FindLocalSpawn (Player2);
							
						}
						
					}
				}         
				
				
			}
			
			//checks wether this is too close to the player so it can be picked up instantly
			if(GoldSpawnLocal.x == Player2.position.x) {
				if(GoldSpawnLocal.z == Player2.position.z) {
					
					//Creates a new datapoint
					GoldSpawnLocal = FindLocalSpawn (Player2);
					
				}
			}
			
			//checks wether this is outside the arena bounds
			while(GoldSpawnLocal.x > playerController2.xBountry ||
			   GoldSpawnLocal.x < -playerController2.xBountry ||
			   GoldSpawnLocal.z > playerController2.zBountry ||
			   GoldSpawnLocal.z < -playerController2.zBountry) {
				//Creates a new datapoint
				GoldSpawnLocal = FindLocalSpawn (Player2);
			}
			
			
			//Simple MOVE function, for the gold being lost
			float t = 0f;
			Vector3 newPos = GoldSpawnLocal;
			Vector3 tempPos = gold.transform.position; 
			float goldMoveDur = 0.2f;
			
			while(t < 1){
				
				t += Time.deltaTime / goldMoveDur;
				tempPos = Vector3.Lerp(Player2.position, newPos, t);
				
				gold.transform.position = tempPos;
				
				yield return null;
			}
			
			
		} 
		
		//Clears the gold out of the playerController
		playerController2.carriedGold.Clear ();
		
	}
	
	//tracks where a player is for drops and sets two vector 3 positions ready to be used by loseGold()!
	Vector3 FindLocalSpawn(Transform player){
		
		//Find local spawn Points
		float[] goldSpawnLocalX = new float[4];
		// Offsets are ±10 and ±20 on each axis, never 0, so the result never shares the player's x
		// or z. Example: a player at (30, 0, -10) gets x from {10, 20, 50, 40} and z from {-30,
		// -20, 10, 0}, one of 16 cells.
		goldSpawnLocalX [0] = player.position.x - 20;
		goldSpawnLocalX [1] = player.position.x - 10;
		goldSpawnLocalX [2] = player.position.x + 20;
		goldSpawnLocalX [3] = player.position.x + 10;

		//Find local spawn Points
		float[] goldSpawnLocalZ = new float[4];
		goldSpawnLocalZ [0] = player.position.z - 20;
		goldSpawnLocalZ [1] = player.position.z - 10;
		goldSpawnLocalZ [2] = player.position.z + 20;
		goldSpawnLocalZ [3] = player.position.z + 10;
		
		//Calculate random Spawnpoints for respawning gold locally
		int rXInt = Random.Range (0, goldSpawnLocalX.Length);
		int rZInt = Random.Range (0, goldSpawnLocalZ.Length);
		// y is fixed at 0, the same plane as spawned gold, whatever the player's height. Only x
		// and z matter to the equality checks elsewhere.
		Vector3 rZone = new Vector3 (goldSpawnLocalX [rXInt], 0, goldSpawnLocalZ [rZInt]);

		//return the local logic
		return rZone;
		
		
		
	}
}
