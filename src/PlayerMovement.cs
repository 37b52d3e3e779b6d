using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class PlayerMovement : MonoBehaviour {
	public Transform myPosition;
	
	// Movement speed in units per second.
	public float walkSpeed = 1.0f;
	public float runSpeed = 2.0f;
	// The distance in grid units that the player will try to walk.
	public int gridSize = 1;
	public Orientation gridOrientation = Orientation.Horizontal;
	// Determine if the player will walk diagonally or only horizontally/vertically.
	public bool allowDiagonals = false;
	// Limit diagonal speed so the player does not move faster diagonally than when walking horizontally or vertically.
	public bool correctDiagonalSpeed = true;
	// If false the player ignores input from the specified axes.
	public bool canControl  = true;
	// Last input detected from the player.
	private Vector2 input = Vector2.zero;
	
	public string facing;
	
	private GLOBAL GLOBAL;
	private GUIController gui;
	
	public GUIStyle questHeaderStyle; 
	public GUIStyle questTextStyle; 
	
	public tk2dAnimatedSprite sprite;
	public object ts;
	
	public AudioClip footsteps;
	
	public GameObject collisionManager; 
	private Dictionary<string,GameObject> collisionDict = new Dictionary<string,GameObject>();
	
	private tk2dSpriteAnimation newLib;
	
	/// <summary>
	/// Coroutine that runs for the object's life: waits for input, walks one grid step per pass,
	/// then picks the sprite animation.
	/// </summary>
	public IEnumerator Start () {
		GLOBAL = (GLOBAL)GameObject.Find("GLOBAL").GetComponent("GLOBAL");
		GLOBAL.FindGUI();
		// gui is only assigned in the capitol scene; the room-entry checks below use it only when
		// the scene is capitol.
		if(Application.loadedLevelName == "capitol") gui = (GUIController)GameObject.Find("GUIController").GetComponent("GUIController");
		
		// Gender 1 loads the female library and 0 the male one; any other value keeps the sprite's
		// current library.
		if(GLOBAL.playerGender == 1){
			newLib = Resources.Load("femaleSpriteAnimation", typeof(tk2dSpriteAnimation)) as tk2dSpriteAnimation;
			sprite.anim = newLib;
			sprite.Play("down");
			sprite.StopAndResetFrame();
		} else if(GLOBAL.playerGender == 0){
			newLib = Resources.Load("maleSpriteAnimation", typeof(tk2dSpriteAnimation)) as tk2dSpriteAnimation;
			sprite.anim = newLib;
			sprite.Play("down");
			sprite.StopAndResetFrame();
		}
		
		GetComponent<AudioSource>().clip = footsteps;
		
		Transform myTransform = transform; // Cache transform for quick access.
		Vector3 startPosition = Vector3.zero; // Position at that start of a walk.
		Vector3 endPosition = Vector3.zero; // Position at the end of a walk.
		float t = 0.0f; // Factor used to interpolate between start and end position.
		float tx = 0.0f;
		
		// Initialize walk speed.
		float moveSpeed = walkSpeed;
		facing = "down";
		
		// Positions are blocked by a string key "x, y" built from float ToString, so the key
		// format must match what CollisionManager stores.
		collisionDict = (collisionManager.GetComponent("CollisionManager") as CollisionManager).collisionDict;
		
		// Run indefinitly.
		while (true) {
			// Wait and check for input until allowed to take next step.
			while (input == Vector2.zero) {
				GetAxes();
				// Leftover step time is dropped once the player stops, so a new walk starts from
				// zero.
				tx = 0;
				yield return null;
			}
			
			// Determine if the player is moving left or right.
			facing = GetFacing(startPosition,endPosition);
			transform.forward = Vector3.Normalize(new Vector3(Input.GetAxis("Horizontal"),0,Input.GetAxis("Vertical")));
			
			// Mark the start position.
			startPosition = myTransform.position;
			// Calculate the position of the end of the walk using up as dir.
			endPosition = (gridOrientation != Orientation.Horizontal) ?
				new Vector3 (Mathf.Round (myTransform.position.x), Mathf.Round (myTransform.position.y), -0.001f) + new Vector3 (System.Math.Sign (input.x) * gridSize, System.Math.Sign (input.y) * gridSize, 0):
				new Vector3 (Mathf.Round (myTransform.position.x), 0, Mathf.Round (myTransform.position.z)) + new Vector3 (System.Math.Sign (input.x) * gridSize, 0, System.Math.Sign (input.y) * gridSize);
			
			// Let t fraction the elapsed time so that this frame ends when a second has passed since the walk begun.
			t = tx;
			// Continue until t is 1 or greater.
			while (t < 1.0f) {
				// Multiply t with the time since last frame and the current grid size.
				t += Time.deltaTime * (moveSpeed / gridSize) * ((!(correctDiagonalSpeed && input.x != 0 && input.y != 0))? 1.0f:0.7071f);
				// Move the player a fraction of the distance from start to end.
				if(!collisionDict.ContainsKey(endPosition.x.ToString() + ", " + endPosition.y.ToString())){
					myTransform.position = Vector3.Lerp (startPosition, endPosition, t);
				}

				// These scene and room checks run every frame of the step, so a trigger can fire
				// more than once while walking into it.
				if(endPosition.x== -6 && GLOBAL.questNum == 2 && Application.loadedLevelName == "Town1") {
					Application.LoadLevel("enterForest");
				}
				
				if(endPosition.x== 37 && (GLOBAL.questNum == 2 || GLOBAL.questNum == 3)) if(Application.loadedLevelName == "Maze" && GLOBAL.questNum == 2) {
					Vector3 mazePosition = myPosition.position;
					mazePosition.x = 35;
					myPosition.position = mazePosition;
				}
				
				if(endPosition.x== 37 && endPosition.y > 0 && Application.loadedLevelName == "town2") Application.LoadLevel("enterWaterfall");
				
				// The senate door is an up-step into x 30.5..32.5, y -20..-18; quest 9 with
				// quizProg 0 enters, earlier quests or later ones show a blocked message.
				if(endPosition.x > 30.5f && endPosition.x < 32.5f && endPosition.y > -20 && endPosition.y < -18 && input.y == 1 && Application.loadedLevelName == "capitol" && GLOBAL.quizProg == 0 && GLOBAL.questNum == 9){
					senateReset(0);
				} else if(endPosition.x > 30.5f && endPosition.x < 32.5f && endPosition.y > -20 && endPosition.y < -18 && input.y == 1 && Application.loadedLevelName == "capitol" && GLOBAL.quizProg == 0 && GLOBAL.questNum < 9){
					gui.DisplayNotEnterInfo("senateBlocked1");
				} else if(endPosition.x > 30.5f && endPosition.x < 32.5f && endPosition.y > -20 && endPosition.y < -18 && input.y == 1 && Application.loadedLevelName == "capitol" && GLOBAL.questNum > 9){
					gui.DisplayNotEnterInfo("senateBlocked2");
				}
				
				// Stepping down into the senate exit area only leaves once playerCounter is 4
				// during quest 10.
				if(endPosition.x > 103 && endPosition.x < 106 && endPosition.y > -25 && endPosition.y < -22 && input.y == -1 && Application.loadedLevelName == "capitol" && gui.playerCounter == 4 && GLOBAL.questNum == 10){
					senateExit();
				}
				
				if(endPosition.x > 26 && endPosition.x < 29 && endPosition.y > -1.5f && endPosition.y < 1 && input.y == 1 && Application.loadedLevelName == "capitol" && GLOBAL.questNum == 14){
					houseReset(0);
				} else if(endPosition.x > 26 && endPosition.x < 29 && endPosition.y > -1.5f && endPosition.y < 1 && input.y == 1 && Application.loadedLevelName == "capitol" && GLOBAL.quizProg >= 4 && GLOBAL.questNum < 11){
					gui.DisplayNotEnterInfo("houseBlocked2");
				} else if(endPosition.x > 26 && endPosition.x < 29 && endPosition.y > -1.5f && endPosition.y < 1 && input.y == 1 && Application.loadedLevelName == "capitol" && GLOBAL.quizProg < 4 && GLOBAL.questNum < 11){
					gui.DisplayNotEnterInfo("houseBlocked1");
				}
				
				// Rotation is reset each frame after the forward change above.
				myTransform.rotation = new Quaternion(0,1,0,0);
				
				yield return null;
			}
			
			// Compensate for the step time overshooting the completion of the walk this frame, and adjust for it in the next walk.
			tx = t - 1.0f;
			GetAxes();
			if(input.y == 1){
				if(!sprite.IsPlaying("up")){
					sprite.Play("up");
				}
			}else if(input.y == -1){
				if(!sprite.IsPlaying("down")){
					sprite.Play("down");
				}
			}else if(input.x == -1){
				// Left input plays the "right" clip and right input plays "left"; clip names
				// follow the animation library, not the direction.
				if(!sprite.IsPlaying("right")){
					sprite.Play("right");
				}
			}else if(input.x == 1){
				if(!sprite.IsPlaying("left")){
					sprite.Play("left");
				}
			}else{
				sprite.StopAndResetFrame();
			}
		}
	}
	
	/// <summary>
	/// Moves the player to the senate room at (104, -23) and starts the timer; location 1, the restart
	/// after Dante wins, puts the quest back to 9, where the senate began.
	/// </summary>
	public void senateReset(int location){
		gui.danteReset(1);
		canControl = true;
		Vector3 position = myPosition.position;
		position.x = 104;
		myPosition.position = position;
		position = myPosition.position;
		position.y = -23;
		myPosition.position = position;
		
		gui.senateRollback();
		gui.showTimer();
		gui.runTimer();
		if(location == 1) GLOBAL.questNum = 9;
		this.GLOBAL.inSenate = true;
	}
	
	public void senateExit(){
		Vector3 position = myPosition.position;
		position.x = 32;
		myPosition.position = position;
		position = myPosition.position;
		position.y = -22;
		myPosition.position = position;
		this.GLOBAL.inSenate = false;
		
		gui.hideTimer();
	}
	
	/// <summary>
	/// Moves the player to the house room at (110, 35.5) and restarts the timer, clearing a
	/// finished state first.
	/// </summary>
	public void houseReset(int location){
		gui.danteReset(2);
		canControl = true;
		Vector3 position = myPosition.position;
		position.x = 110;
		myPosition.position = position;
		position = myPosition.position;
		position.y = 35.5f;
		myPosition.position = position;
		
		gui.houseRollback();
		if(gui.finished) gui.toggleFinish();
		
		gui.showTimer();
		gui.runTimer();
		
		this.GLOBAL.inHouse = true;
	}
	
	public void Update(){
		// Footstep audio follows the sprite: it loops while any animation plays and stops when it
		// is reset.
		if(sprite.Playing){
			
			if(!GetComponent<AudioSource>().isPlaying) GetComponent<AudioSource>().Play();
			
		} else if(!sprite.Playing){
			
			GetComponent<AudioSource>().Stop();
			
		}
	}

	public void GetAxes () {
		// Only one axis is ever set, with priority Up, Down, Left, Right, so input has no
		// diagonals.
		input = new Vector2 (0, 0);

		if(canControl == false){ }
		else if(canControl == true){
			if(Input.GetButton ("Up")) { input.y = 1; return;}
			else if(Input.GetButton ("Down")) { input.y = -1; return;}
			else if(Input.GetButton ("Left")) {input.x = -1; return;}
			else if(Input.GetButton ("Right")) {input.x = 1; return; }
		}
		
	}
	
	public string GetFacing (Vector3 startPosition, Vector3 endPosition) {
		if (input.x == -1)
			return "left";
		else if (input.x == 1)
			return "right";
		else if (input.y == -1)
			return "down";
		else if (input.y == 1)
			return "up";
		// Null when there is no input.
		return null;
	}
}
