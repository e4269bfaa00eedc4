/*
 * Second-player counterpart of PlayerController, with the same grid stepping, axe throwing and
 * gold carrying. It reads the Up2, Down2, Right2, Left2 and Throw2 buttons and the Vertical2 and
 * Horizontal2 axes, and reports to GameLogic through CheckMove2, CheckHit2, CheckSpot2 and
 * LoseGold2, so both players share one GameLogic without their calls mixing. Move and MoveAxe each
 * shift an object 10 units and then call back into GameLogic. Gold raises MoveDur until storing or
 * a hit resets it, and the bMoving and bStunned flags gate directional input.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class PlayerController2 : MonoBehaviour {

	private GameLogic gameLogic;

	public GameObject Axe;
	public int iGold;
	public Text tGoldPool;
	/// <summary>
	/// Sum of goldAmount banked by StoreGold; shown in tGoldPool after each store.
	/// </summary>
	public int storedGold;

	/// <summary>
	/// bMoving covers one Move step and bStunned covers StunDur seconds after TakeHit; either one
	/// blocks directional input.
	/// </summary>
	bool bMoving;
	bool bStunned;
	
	/// <summary>
	/// Replaced in Start by the scene object named playerAxe2, so an Inspector assignment has no
	/// effect.
	/// </summary>
	public GameObject playerAxe;
	private GameObject flyingAxe;
	
	/// <summary>
	/// Seconds per 10-unit step. AddGold lengthens it and TakeHit or StoreGold set it to
	/// baseMoveDur (0.15), so the initial 0.25 applies only until the first reset.
	/// </summary>
	public float MoveDur = 0.25f;
	public float AxeSpeed = 0.1f;
	
	/// <summary>
	/// Play-area edges: a throw facing right is refused when x == 110 exactly, and facing down when
	/// z == -70.
	/// </summary>
	public float xBountry = 110;
	public float zBountry = 70;
	
	public float StunDur = 3.0f;
	
	public bool bHasAxe = true;
	
	public Direction direction;
	public AxeDirection axeDirection;
	
	float baseMoveDur = 0.15f;
	
	/// <summary>
	/// Pickups not yet stored; each one has already slowed the player through MoveDur.
	/// </summary>
	public List<GameObject> carriedGold = new List<GameObject>();
	
	public enum Direction {up, down, left, right}
	public enum AxeDirection {up, down, left, right}
	
	// Use this for initialization
	void Start () {
		
		// Name-based lookups: without objects named playerAxe2 and Main Camera these references
		// stay null.
		playerAxe = GameObject.Find ("playerAxe2");
		gameLogic = GameObject.Find ("Main Camera").GetComponent <GameLogic> ();
		
	}
	
	// Update is called once per frame
	void Update () {
		CheckInput ();
		
	}
	
	/// <summary>
	/// Each condition groups as (button held and idle) or (axis at ±1 and idle). Up is tested
	/// first, then down, right and left, so the earliest held direction wins, and a held key keeps
	/// requesting steps whenever the player is idle.
	/// </summary>
	void CheckInput (){
		
		if (Input.GetButton("Up2") && !bMoving && !bStunned || Input.GetAxisRaw("Vertical2") == 1 && !bMoving && !bStunned) {
			direction = Direction.up;
			gameLogic.CheckMove2();
		} else 	if (Input.GetButton("Down2") && !bMoving && !bStunned || Input.GetAxisRaw("Vertical2") == -1 && !bMoving && !bStunned) {
			direction = Direction.down;
			gameLogic.CheckMove2();
		} else 	if (Input.GetButton("Right2") && !bMoving && !bStunned || Input.GetAxisRaw("Horizontal2") == 1 && !bMoving && !bStunned) {
			direction = Direction.right;
			gameLogic.CheckMove2();
		} else 	if (Input.GetButton("Left2") && !bMoving && !bStunned || Input.GetAxisRaw("Horizontal2") == -1 && !bMoving && !bStunned) {
			direction = Direction.left;
			gameLogic.CheckMove2();
		}
		
		// A single press throws once, and only while holding the axe and not mid-step; being
		// stunned does not prevent it.
		if (Input.GetButtonDown("Throw2") && bHasAxe && !bMoving) {
			
			switch (direction){
				
			case Direction.up:
				if(!bMoving){
					if(transform.position.z != zBountry){
						bHasAxe = false;
						playerAxe.renderer.enabled = false;
						// The spawn point is one 10-unit cell ahead of the player, the same
						// distance Move covers, and CheckHit2 is called straight away.
						Vector3 axePos = new Vector3 (transform.position.x, transform.position.y, transform.position.z + 10);
						flyingAxe = Instantiate (Axe, axePos, transform.rotation) as GameObject;
						axeDirection = AxeDirection.up;
						gameLogic.CheckHit2(flyingAxe.transform);
					}
				}
				break;
				
			case Direction.down:
				
				if(!bMoving){
					if(transform.position.z != -zBountry){
						bHasAxe = false;
						playerAxe.renderer.enabled = false;
						Vector3 axePos = new Vector3 (transform.position.x, transform.position.y, transform.position.z - 10);
						flyingAxe = Instantiate (Axe, axePos, transform.rotation) as GameObject;
						axeDirection = AxeDirection.down;
						gameLogic.CheckHit2(flyingAxe.transform);
					}
				}
				
				break;
				
			case Direction.right:
				
				if (!bMoving){
					if(transform.position.x != xBountry){
						bHasAxe = false;
						playerAxe.renderer.enabled = false;
						Vector3 axePos = new Vector3 (transform.position.x + 10, transform.position.y, transform.position.z );
						flyingAxe = Instantiate (Axe, axePos, transform.rotation) as GameObject;
						axeDirection = AxeDirection.right;
						gameLogic.CheckHit2(flyingAxe.transform);
					}
				}
				
				break;
				
			case Direction.left:
				
				if(!bMoving){
					if(transform.position.x != -xBountry){
						bHasAxe = false;
						playerAxe.renderer.enabled = false;
						Vector3 axePos = new Vector3 (transform.position.x -10, transform.position.y, transform.position.z);
						flyingAxe = Instantiate (Axe, axePos, transform.rotation) as GameObject;
						axeDirection = AxeDirection.left;
						gameLogic.CheckHit2(flyingAxe.transform);
					}
				}
				
				break;
				
			default:
				
				break;
			}
			
		}
		
	}
	
	/// <summary>
	/// Turns the player toward the current direction and slides it one 10-unit cell; bMoving stays
	/// true until CheckSpot2 has run.
	/// </summary>
	IEnumerator Move(){
		
		bMoving = true;
		
		Vector3 tempPos = transform.position;
		
		
		switch(direction){
			
		case Direction.up:
			
			transform.rotation = Quaternion.Euler(0,0,0);
			float tUp = 0;
			float newPosUp = tempPos.z + 10;
			// Each frame t rises by deltaTime/MoveDur; e.g. MoveDur 0.35 at 60 fps gives about
			// 0.048 per frame, roughly 21 frames. Because Lerp starts from the already-moved
			// position the step eases out, and t clamped at 1 puts the final frame on the target.
			while (tUp < 1  ){
				tUp += Time.deltaTime/MoveDur;
				tempPos.z = Mathf.Lerp(tempPos.z, newPosUp, tUp);
				transform.position = tempPos;
				yield return null;
			}
			break;
			
		case Direction.down:
			
			transform.rotation = Quaternion.Euler(0,180,0);
			float tDown = 0;
			float newPosDown = tempPos.z - 10;
			while (tDown < 1  ){
				tDown += Time.deltaTime/MoveDur;
				tempPos.z = Mathf.Lerp(tempPos.z, newPosDown, tDown);
				transform.position = tempPos;
				yield return null;
			}
			break;
			
		case Direction.right:
			
			transform.rotation = Quaternion.Euler(0,90,0);
			float tRight = 0;
			float newPosRight = tempPos.x + 10;
			while (tRight < 1  ){
				tRight += Time.deltaTime/MoveDur;
				tempPos.x = Mathf.Lerp(tempPos.x, newPosRight, tRight);
				transform.position = tempPos;
				yield return null;
			}
			break;
			
		case Direction.left:
			
			transform.rotation = Quaternion.Euler(0,270,0);
			float tLeft = 0;
			float newPosLeft = tempPos.x - 10;
			while (tLeft < 1  ){
				tLeft += Time.deltaTime/MoveDur;
				tempPos.x = Mathf.Lerp(tempPos.x, newPosLeft, tLeft);
				transform.position = tempPos;
				yield return null;
			}
			break;
			
		default:
			
			break;
		}
		
		
		// Called only after the step completes, while bMoving is still true.
		gameLogic.CheckSpot2();
		
		bMoving = false;
		
		
	}
	
	/// <summary>
	/// Slides the thrown axe one cell over AxeSpeed seconds, then calls CheckHit2. For up no
	/// rotation is set, so the spawn rotation stays.
	/// </summary>
	IEnumerator MoveAxe(){
		
		Vector3 tempPos = flyingAxe.transform.position;
		
		switch(axeDirection){
			
		case AxeDirection.up:
			
			float tUp = 0;
			float newPosUp = tempPos.z + 10;
			while (tUp < 1  ){
				tUp += Time.deltaTime/AxeSpeed;
				tempPos.z = Mathf.Lerp(tempPos.z, newPosUp, tUp);
				flyingAxe.transform.position = tempPos;
				yield return null;
			}
			gameLogic.CheckHit2(flyingAxe.transform);
			break;
			
		case AxeDirection.down:
			
			flyingAxe.transform.rotation = Quaternion.Euler(0,180,0);
			float tDown = 0;
			float newPosDown = tempPos.z - 10;
			while (tDown < 1  ){
				tDown += Time.deltaTime/AxeSpeed;
				tempPos.z = Mathf.Lerp(tempPos.z, newPosDown, tDown);
				flyingAxe.transform.position = tempPos;
				yield return null;
			}
			gameLogic.CheckHit2(flyingAxe.transform);
			break;
			
		case AxeDirection.right:
			
			flyingAxe.transform.rotation = Quaternion.Euler(0,90,0);
			float tRight = 0;
			float newPosRight = tempPos.x + 10;
			while (tRight < 1  ){
				tRight += Time.deltaTime/AxeSpeed;
				tempPos.x = Mathf.Lerp(tempPos.x, newPosRight, tRight);
				flyingAxe.transform.position = tempPos;
				yield return null;
			}
			gameLogic.CheckHit2(flyingAxe.transform);
			break;
			
		case AxeDirection.left:
			
			flyingAxe.transform.rotation = Quaternion.Euler(0,270,0);
			float tLeft = 0;
			float newPosLeft = tempPos.x - 10;
			while (tLeft < 1  ){
				tLeft += Time.deltaTime/AxeSpeed;
				tempPos.x = Mathf.Lerp(tempPos.x, newPosLeft, tLeft);
				flyingAxe.transform.position = tempPos;
				yield return null;
			}
			gameLogic.CheckHit2(flyingAxe.transform);
			
			break;
			
		default:
			
			break;
		}
		
		
	}
	
	/// <summary>
	/// Restores the axe after a throw and makes the held model visible again.
	/// </summary>
	public void GiveAxe(){
		bHasAxe = true;
		playerAxe.renderer.enabled = true;
	}
	
	/// <summary>
	/// Adds goldAmount × 0.05 seconds to each later step; goldAmount 4 on 0.15 gives 0.35. It also
	/// increments the shared GameLogic.storedAssets.
	/// </summary>
	public void AddGold(GameObject newGold){
		
		GoldScript gScript = newGold.GetComponent <GoldScript> ();
		
		carriedGold.Add (newGold);
		gameLogic.storedAssets ++;
		MoveDur += gScript.goldAmount * 0.05f;
		
	}
	
	/// <summary>
	/// LoseGold2 is started by name on GameLogic, so it runs on that component; this method leaves
	/// carriedGold alone. It removes the slowdown and blocks movement for StunDur.
	/// </summary>
	public void TakeHit(){
		gameLogic.StartCoroutine ("LoseGold2");
		MoveDur = baseMoveDur;
		StartCoroutine ("GetStunned");
	}
	
	/// <summary>
	/// Adds every carried goldAmount into storedGold, clears the list and updates the text. The
	/// MoveDur reset sits inside the loop, so storing an empty list leaves the speed as it is.
	/// </summary>
	public void StoreGold(){
		
		foreach (GameObject g in carriedGold) {
			
			GoldScript gScript = g.GetComponent <GoldScript> ();
			storedGold += gScript.goldAmount;
			MoveDur = baseMoveDur;
			
			
		}
		carriedGold.Clear ();
		tGoldPool.text = storedGold.ToString();
		
	}
	
	/// <summary>
	/// Overlapping hits start separate timers; the first to finish clears bStunned.
	/// </summary>
	IEnumerator GetStunned(){
		bStunned = true;
		yield return new WaitForSeconds (StunDur);
		bStunned = false;
	}
	
}
