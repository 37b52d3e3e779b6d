using UnityEngine;
using System.Collections.Generic;

//Class to store movement related variables
[System.Serializable]
public class CharacterMotorMovement{
	//Speed to move character on the ground
	public float maxSpeed = 0.8f;
	//Airborne speed
	public float maxAirSpeed = 0.4f;
	//Acceleration on the ground (instant by default)
	public float maxGroundAcceleration = 5.0f;
	//Acceleration in the air (2x default_)
	public float maxAirAcceleration = 2.0f;
	//Force of gravity
	public float gravity = 3.0f;
	//Max falling speed
	public float maxFallSpeed = 2.0f;
	
	//The bool value if the player is wall running or not
	[System.NonSerialized]
	public bool wallRunning = false;

	//How far player wall runs before fall-off
	[System.NonSerialized]
	public float wallRunTime = 2.0f;

	//Time when wall running starts
	[System.NonSerialized]
	public float wallRunStartTime = 0.0f;

	//A storer for collision data
	[System.NonSerialized]
	public CollisionFlags collisionFlags;
 
	//Set platform velocity
	[System.NonSerialized]
	public Vector3 velocity;
 
	//changes to velocity
	[System.NonSerialized]
	public Vector3 frameVelocity = Vector3.zero;
 
	//Recent collision's hit point
	[System.NonSerialized]
	public Vector3 hitPoint = Vector3.zero;
 
	//Recent collidion's last hit point
	[System.NonSerialized]
	public Vector3 lastHitPoint = new Vector3(Mathf.Infinity, 0, 0);
	
	[System.NonSerialized]
	public float maxPositiveAirSpeed = 0.0f;
	
	[System.NonSerialized]
	public float maxNegativeAirSpeed = 0.0f;
	
	[System.NonSerialized]
	public float rightLastPressed = -100;
	
	[System.NonSerialized]
	public float leftLastPressed = -100;

	[System.NonSerialized]
	public string facing = "right";
}

//Class to store jumping-related variables
[System.Serializable]
public class CharacterMotorJumping{
	//if the player can jump or not
	public bool enabled = true;
	//Height of on-ground jump
	public float baseHeight = 0.2f;
	//Extra height player can reach if holding jump btn
	public float extraHeight = 0.2f;
	//Height of airjump
	public float airJumpHeight = 0.3f;
	//How much to push player from wall at top of jump
	public float perpAmount = 0.0f;
	
	//If the polayer can or cannot airjump
	public bool airJumpEnabled = false;

	//If the air jump was used since the player left the ground
	[System.NonSerialized]
	public bool airJumped = false;

	//If the player can air dash
	public bool airDashEnabled = false;
	
	//If the player is jumping or not
	[System.NonSerialized]
	public bool jumping = false;
	
	//If the player is wall jumping or not
	[System.NonSerialized]
	public bool wallJumping = false;
	
	//If the jump btn is held down or not
	[System.NonSerialized]
	public bool holdingJumpButton = false;
	
	//time jump began
	[System.NonSerialized]
	public float lastStartTime = 0.0f;
	
	//Last time the user pressed jump btn
	[System.NonSerialized]
	public float lastButtonDownTime = -100;

	//Dir to apply ordinary jump force
	[System.NonSerialized]
	public Vector3 jumpDir = Vector3.up;
	
	//Dir to apply wall jump
	[System.NonSerialized]
	public Vector3 wallJumpDir = (Vector3.up + Vector3.right).normalized;
	
	//If the player jumped near a wall
	[System.NonSerialized]
	public bool jumpedNearWall = false;
}

//Class to store wall-running variables
[System.Serializable]
public class CharacterMotorWallRun{
	//if the player can wallrun or not
	public bool enabled = true;

	//The height the player jumps when they initialy land on a wall
	public float runHeight = 1.0f;
	//The velocity of the player in the vertical direction when they are running
	public float runSpeed = 1.0f;
	//The velocity of the player in the vertical direction when they are sliding
	public float slideSpeed = 0.5f;

	//Bool value is the player is runnning or not
	[System.NonSerialized]
	public bool running = false;
	//Bool value if player is sliding or not
	[System.NonSerialized]
	public bool sliding = false;
	//Bool value if the player is on a wall or not, used for other scripts
	public bool onLeftWall = false;
	public bool onRightWall = false;
	//Time the player collides with the wall
	[System.NonSerialized]
	public float wallCollisionTime = -100;

	//Height on wall jump
	public float wallJumpHeight = 0.15f;

	//Time on wall jump
	[System.NonSerialized]
	public float wallJumpTime = -100;

	//Time the player starts running on the wall
	[System.NonSerialized]
	public float runStartTime = -100; 

	//Y velocity the player hit the wall with
	[System.NonSerialized]
	public float collisionVelocity = 1.0f;

	//Time when the player detaches from a wall
	[System.NonSerialized]
	public float detachTime = -100;

	[System.NonSerialized]
	public bool nearWall = false;
}

public class CharacterMotor : MonoBehaviour{
	public bool canControl = true;
	/// <summary>
	/// The field shares its name with the GLOBAL type, so members that must be reached through the
	/// type are written with the global:: prefix elsewhere.
	/// </summary>
	private GLOBAL GLOBAL;
	//Number of pages the player has collected
	public int numPages = 0;
	/// <summary>
	/// This is set once on first contact with an NPC, so the conversation starts only once. It also
	/// gates the door from "waterfallCave" to "searchParty2".
	/// </summary>
	private bool talkedToDad = false;
	//Player's text manager
	private TextManager tm;
	
	//Tell the script if its being used in fixed/update
	public bool useFixedUpdate = true;

	[System.NonSerialized]
	public Vector3 inputMoveDirection = Vector3.zero;
	
	public tk2dAnimatedSprite sprite;
	public Transform myTrans;
	
	private tk2dSpriteAnimation newLib;

	public BoxCollider bCollider;
	public BoxCollider fCollider;
	public tk2dAnimatedSprite fSprite;
	public AudioClip footsteps;
	
	public CharacterMotorMovement movement = new CharacterMotorMovement();
	public CharacterMotorJumping jumping = new CharacterMotorJumping();
	public CharacterMotorWallRun wallRun = new CharacterMotorWallRun();
	[System.NonSerialized]
	public bool grounded = true;
	[System.NonSerialized]
	public bool groundedLast = true;
	[System.NonSerialized]
	public bool onWall;
	[System.NonSerialized]
	public Vector3 groundNormal = Vector3.zero;
	private Vector3 lastGroundNormal = Vector3.zero;
	private Transform tr;
	private CharacterController controller;


	private float jumpDisabled = 0.0f;
	
	public void Awake(){
		controller = (CharacterController) GetComponent(typeof(CharacterController));
		tr = transform;
		// An object named "GLOBAL" carrying a GLOBAL component must exist in the scene before
		// Awake, otherwise this line throws.
		GLOBAL = (GLOBAL)GameObject.Find("GLOBAL").GetComponent("GLOBAL");
		//now part of Awake because of new sprite system
		tm = (TextManager) GameObject.Find("Player").GetComponent("TextManager");

		//set up menu
		GLOBAL.FindGUI();
	}
	
	public void Start() {
		//set up sprite animations based on gender (1 = female, 0 = male)
		if(GLOBAL.playerGender == 1){
			newLib = (tk2dSpriteAnimation)Resources.Load("femaleSpriteAnimation", typeof(tk2dSpriteAnimation));
			sprite.anim = newLib;
			sprite.Play("right");
			sprite.StopAndResetFrame();
		}
		else if(GLOBAL.playerGender == 0){
			newLib = (tk2dSpriteAnimation)Resources.Load("maleSpriteAnimation", typeof(tk2dSpriteAnimation));
			sprite.anim = newLib;
			sprite.Play("right");
			sprite.StopAndResetFrame();
		}

		GetComponent<AudioSource>().clip = footsteps;
	}

	public void Update(){
		// The footstep loop runs while a walk animation is playing and the player is not mid jump.
		// The Stop call below silences it again whenever the journal is open.
		if(sprite.Playing && jumping.jumping == false){
			//play clip on the player
			if(!GetComponent<AudioSource>().isPlaying)
				GetComponent<AudioSource>().Play();
		}
		else if(!sprite.Playing || (jumping.jumping == true)){
			GetComponent<AudioSource>().Stop();
		}

		//if player clicks menu items sound turns off
		if(GLOBAL.GUIController.journalDisplay){
			GetComponent<AudioSource>().Stop();
		}

		// The walk animation follows the velocity measured last frame, not the input, so running
		// into a wall stops the animation.
		if(movement.velocity.x < 0 && grounded){
			//if player is not already running, run right
			if(!sprite.IsPlaying("left")){
				sprite.Play("left");
			}
		}
		else if(movement.velocity.x > 0 && grounded){
			if(!sprite.IsPlaying("right")){
				sprite.Play("right");
			}
		}
		else if(movement.velocity.x == 0 && grounded){
			sprite.StopAndResetFrame();
		}

		//========================================================
		//This portion of code determines the players grounded state
		//========================================================
		//set last frames information
		groundedLast = grounded;
		//check if the player has fallen off a ledge, and therefore is not grounded
		if(grounded && IsGroundedTest() == false){
			//player is now airborne
			grounded = false;
		}
		//else, if the player is on the last frame he was not grounded and he is now grounded
		else if(!grounded && IsGroundedTest()){
			//player is grounded again
			grounded = true;
			//no longer jumping
			jumping.jumping = false;
			//an air jump used in the air is given back on landing
			if(jumping.airJumped) jumping.airJumpEnabled = true;
			jumping.airJumped = false;
		}
		//========================================================
		//ground state determination completed
		//========================================================

		//if player presses any pausing menu, don't allow movement or jumping
		if(GLOBAL.GUIController.journalDisplay || GLOBAL.GUIController.infoDisplay || GLOBAL.GUIController.questDisplay || GLOBAL.GUIController.journalUI){
			// Stamping the time here keeps ground jumps blocked until half a second after every
			// menu closes, so the key press that closed the menu cannot also trigger a jump.
			jumpDisabled = Time.time;
			if(GLOBAL.GUIController.infoDisplay){
				movement.velocity.Set(0,0,0);
			}
		}
		//if the player can control the character, i.e. dont move if in conversation
		if(canControl){
			//Hold previous frame's velocity
			var velocity = movement.velocity;

			//update the velocity based on input
			velocity = ApplyInputVelocityChange(velocity);

			//Apply gravity and jumping force
			velocity = ApplyGravityAndJumping(velocity);

			movement.facing = GetFacing(velocity);
			
			//save lastPosition for velocity calulation
			var lastPosition = tr.position;

			//reset collision checking variable
			groundNormal = Vector3.zero;
			//apply movement, save collsion type to variable
			movement.collisionFlags = controller.Move(velocity*Time.deltaTime);

			//save lastPosition for velocity calculation
			movement.lastHitPoint = movement.hitPoint;
			// Kept so the next frame's collision callback can reuse the previous normal when the
			// contact point has barely moved.
			lastGroundNormal = groundNormal;

			//calculate global frame velocity based on change in position
			movement.velocity = (tr.position - lastPosition)/Time.deltaTime;
		}
		//========================================================
		//update running and jumping animations
		//========================================================
		//if the player is in the air
		if(jumping.jumping && movement.velocity.x < 0){
			if(!sprite.IsPlaying("jumpleft")){
				sprite.Play("jumpleft");
			}
		}
		else if(jumping.jumping && movement.velocity.x > 0){
			if(!sprite.IsPlaying("jumpright")){
				sprite.Play("jumpright");
			}
		}

		//transition from first to second scene
		if(myTrans.position.x <= -7.520f){
			if( myTrans.position.y >= 5.0f && GLOBAL.questNum == 5){
				Application.LoadLevel("enterCave");
			}
		}
		//========================================================
		//animations updated
		//========================================================
	}

	//apply input to velocity updates
	private Vector3 ApplyInputVelocityChange(Vector3 velocity){
		//calculate how fast player wants to move
		var desiredVelocityAccel = Input.GetAxis("Horizontal") - velocity.x;

		//if player is on ground, and trying to move
		if(grounded){
			//holding both arrow keys stops the player
			if(GetArrowKeys()[2] && GetArrowKeys()[3]){
				// With both keys held on the ground, the whole current x speed is cancelled in one
				// frame, ignoring the acceleration limit.
				desiredVelocityAccel = -velocity.x;
			}
			else if(desiredVelocityAccel > 0){
				// The change per frame is capped at maxGroundAcceleration * deltaTime. With the
				// default 5 at 60 fps, that is about 0.083 per frame, so reaching 0.8 takes
				// roughly 10 frames.
				desiredVelocityAccel = Mathf.Min(movement.maxGroundAcceleration * Time.deltaTime, desiredVelocityAccel);
			}
			else if(desiredVelocityAccel < 0){
				desiredVelocityAccel = Mathf.Max(-movement.maxGroundAcceleration * Time.deltaTime, desiredVelocityAccel);
			}
		}
		else{
			// In the air, no keys or both keys leave horizontal speed unchanged, so the player
			// keeps their momentum.
			if(!GetArrowKeys()[2] && !GetArrowKeys()[3] || (GetArrowKeys()[2] && GetArrowKeys()[3])){
				desiredVelocityAccel = 0;
			}
			else if(desiredVelocityAccel > 0){
				desiredVelocityAccel = Mathf.Min(movement.maxAirAcceleration * Time.deltaTime, desiredVelocityAccel);
			}
			else if(desiredVelocityAccel < 0){
				desiredVelocityAccel = Mathf.Max(-movement.maxAirAcceleration * Time.deltaTime, desiredVelocityAccel);
			}
		}
		
		//ADD desired velocity to velocity.x
		velocity.x += desiredVelocityAccel;

		//DECIDE if that velocity is over its max
		//handle movement on ground
		if(grounded){
			if(velocity.x > 0){
				velocity.x = Mathf.Min(velocity.x, movement.maxSpeed);
			}
			else{
				velocity.x = Mathf.Max(velocity.x, -movement.maxSpeed);
			}
		}
		//check for flat movement while mid air
		//MAKE them grab momentum, if passing quick spot
		else{
			// Speed gained above maxAirSpeed, for example from a running jump at 0.8, is kept in
			// the air as long as the player does not press the other way. Otherwise air speed is
			// clamped to 0.4.
			if(movement.velocity.x > 0 && !(Input.GetAxis("Horizontal") < 0)){
				//keep momentum, if already moving faster than max speed
				if(movement.velocity.x > movement.maxAirSpeed){
					velocity.x = movement.velocity.x;
				}
				else{
					velocity.x = Mathf.Min(velocity.x, movement.maxAirSpeed);
				}
			}
			else if(movement.velocity.x < 0 && !(Input.GetAxis("Horizontal") > 0)){
				//keep momentum if faster the maxAirSpeed
				if(movement.velocity.x < (-movement.maxAirSpeed)){
					velocity.x = movement.velocity.x;
				}
				else{
					velocity.x = Mathf.Max(velocity.x, -movement.maxAirSpeed);
				}
			}
		}

		//set proper velocity constraints for wall jumps
		if(velocity.x > 0.01){
			if(wallRun.onRightWall){
				velocity.x = 0;
			}
			else if(wallRun.onLeftWall){
				wallRun.detachTime = Time.time;
				wallRun.onLeftWall = false;
			}
		}
		else if(velocity.x < -0.01){
			if(wallRun.onLeftWall){
				velocity.x = 0;
			}
			else if(wallRun.onRightWall){
				wallRun.detachTime = Time.time;
				wallRun.onRightWall = false;
			}
		}

		return velocity;
	}

	private Vector3 ApplyGravityAndJumping(Vector3 velocity){
		//if the player is not pressing jump, just cancel the jump button
		if(!JumpButtonPressed() || !canControl){
			jumping.holdingJumpButton = false;
			jumping.lastButtonDownTime = -100;
		}

		//check if player pressed the jump button
		if(JumpButtonPressed() && jumping.lastButtonDownTime < 0 && canControl){
			jumping.lastButtonDownTime = Time.time;
		}

		if(grounded){
			// On the ground, upward speed is dropped and gravity still pushes down. The controller
			// then keeps touching the floor, so groundNormal is refreshed every frame.
			velocity.y = Mathf.Min(0, velocity.y) - movement.gravity * Time.deltaTime;
		} 
		else{
			velocity.y = velocity.y - movement.gravity*Time.deltaTime;

			//allow  more holding of jump btn at start of jump
			if(jumping.jumping && jumping.holdingJumpButton){
				//calculate how far into extra height we might have gone
				if(Time.time < jumping.lastStartTime + (jumping.extraHeight/ CalculateJumpVerticalSpeed(jumping.baseHeight))){
					// Adding gravity back along jumpDir cancels this frame's gravity, so the
					// player rises at a constant speed while the button is held.
					velocity += jumping.jumpDir * movement.gravity * Time.deltaTime;
				}
			}
			// Fall speed is capped at maxFallSpeed (2 by default). At 60 fps the capped speed
			// moves about 0.033 per frame.
			velocity.y = Mathf.Max(velocity.y, -movement.maxFallSpeed);
		}
		

		//if we are grounded, they can jump, and haven't just jumped
		if(grounded && Time.time - jumpDisabled > .5){
			velocity = Jump(velocity);
		}
		else if(jumping.airJumpEnabled && canControl && Time.time - jumping.lastButtonDownTime == 0 && (Time.time - jumping.lastStartTime > .1)){
			//if a player is close likely to a wall, he's going to wall jump
			if(wallRun.nearWall && !jumping.jumpedNearWall){
				velocity = WallJump(velocity);
			}
			else{
				//first, negate the velocity, to allow for min speed on the correct side
				velocity.y = 0;
				//move the player the minimum amount, to give a little bit of a push in the direction they want to go
				if(GetArrowKeys()[2]){
					// An air jump with a direction held pushes at least maxSpeed that way, even
					// from standstill.
					velocity.x = Mathf.Min(-movement.maxSpeed, velocity.x);
				}
				else if(GetArrowKeys()[3]){
					velocity.x = Mathf.Max(movement.maxSpeed, velocity.x);
				}
				//Determine what velocity will generate the target jump height
				velocity += jumping.jumpDir * CalculateJumpVerticalSpeed(jumping.airJumpHeight);
				//this will disable airJumping until the player lands
				jumping.airJumpEnabled = false;
				jumping.airJumped = true;
			}
		}

		return velocity;
	}

	private Vector3 ApplyWallMovement(Vector3 velocity){
		//if the player is not pressing jump, just cancel the jump button
		if(!JumpButtonPressed() || !canControl){
			jumping.lastButtonDownTime = -100;
		}

		//reenables airjumping
		if(grounded){
			jumping.airJumpEnabled = true;
		}

		//check if player pressed the jump button
		if(JumpButtonPressed() && jumping.lastButtonDownTime < 0 && canControl){
			jumping.lastButtonDownTime = Time.time;
		}

		//set up for wall jumps
		if(wallRun.onLeftWall){
			// (0.8, 0.8) is 45 degrees away from the wall. Scaled by the wall jump speed
			// sqrt(2*0.15*3), about 0.95, it gives about 0.76 on each axis.
			jumping.wallJumpDir = new Vector3(.800f,.800f,0.0f);
		}
		else if(wallRun.onRightWall){
			jumping.wallJumpDir = new Vector3(-.800f,.800f,0.0f);
		}

		//while on a wall we have 4 possible states
		//Running fall
		//Running at player
		//Sliding fall
		//Sliding up

		//Determine if the player landed on a wall this frame
		if(GetArrowKeys()[0] && wallRun.enabled){
			wallRun.enabled = false;
			wallRun.running = true;
			wallRun.runStartTime = Time.time;
		}
		else if (Time.time - wallRun.runStartTime < (wallRun.runHeight / wallRun.runSpeed)){
			velocity.y = wallRun.runSpeed;
		}
		//if the player is pressing jump and has control
		else if(jumping.enabled && canControl && Time.time - jumping.lastButtonDownTime < .2f && grounded){
			velocity = Jump(velocity);
			wallRun.onLeftWall = false;
			wallRun.onRightWall = false;
			jumping.jumpedNearWall = true;
		}
		//if the user has hasn't slid yet, i.e landed this frame or landed in a time going down< -wallRun.slideSpeed/2 and 
		//still going down in velocity, so will not be able to fall through the floor when landing
		else if(Time.time - wallRun.wallCollisionTime < .1 && !grounded && wallRun.collisionVelocity > -wallRun.slideSpeed/2
				|| Time.time - wallRun.runStartTime < (wallRun.runHeight/wallRun.runSpeed + 0.2f)){
			velocity.y = -wallRun.slideSpeed/4;
		}
		//pushing down
		else{
			velocity.y = -wallRun.slideSpeed;
		}

		//jump off of the walls, if the player is holding the jump button down still this frame, allow wall jumps
		if(canControl && Time.time - jumping.lastButtonDownTime < .01f && !grounded && !jumping.jumpedNearWall){
			velocity = WallJump(velocity);
		}

		return velocity;
	}

	private bool JumpButtonPressed(){
		return Input.GetButton("Space");
	}

	//Function to check if player hits arrow keys, for horizontal axis
	private List<bool> GetArrowKeys(){
		//List to store arrow key states in, in the order up, down, left, right
		var keys = new List<bool>();
		
		keys.Add(Input.GetButton("Up"));
		keys.Add(Input.GetButton("Down"));
		keys.Add(Input.GetButton("Left"));
		keys.Add(Input.GetButton("Right"));

		// Calling this also records press times, which OnWall needs within 0.1 s. Every call
		// refreshes them.
		if(Input.GetButton("Left")){
			movement.leftLastPressed = Time.time;
		}

		if(Input.GetButton("Right")){
			movement.rightLastPressed = Time.time;
		}


		return keys;
	}

	//the callback for when the controller hits the object
	public void OnControllerColliderHit(ControllerColliderHit hit){
		//--------------------------------------------------------------
		//first discover what normal is and if we are sloping
		//--------------------------------------------------------------
		//if player hits flat ground, normal = (0, 1, 0), if on wall, normal = (1 or -1, 0, 0)
		//if the normal of the face we are standing on is sufficiently pointing up
		if(hit.normal.y > 0){
			//if the new normal we are standing on is 'flatter' than the previous normal, then set the current
			//normal to the new normal
			if(hit.normal.y > groundNormal.y){
				//if the previous moveDirection is going down, when you hit a flat floor, allow the floor to
				//to rest your foot on it, else, the current moveDirection (velocity) will shoot you
				//in the air because of what appears to be recorded as part of a jump starting.
				if(hit.moveDirection.y < 0){
					// A contact point that moved more than about 0.032 units (squared 0.001) takes
					// the new normal. An almost unchanged point reuses last frame's normal unless
					// there was none.
					if((hit.point - movement.lastHitPoint).sqrMagnitude > 0.001 || lastGroundNormal == Vector3.zero){
						groundNormal = hit.normal;
					}
					else{
						groundNormal = lastGroundNormal;
					}
				
					movement.hitPoint = hit.point;
					movement.frameVelocity = Vector3.zero;
				}
			}
		}
		//--------------------------------------------------------------
		//all platform collision calculations complete
		//--------------------------------------------------------------

		if(hit.gameObject.tag == "Page") {
			// The fifth character of the name is the page's digit, for example "Page3" gives page 3.
			// Names shorter than five characters throw.
			GLOBAL.AddPage(hit.gameObject.name[4] - '0');
			// The page object is destroyed here, so later hits in the same move cannot count it
			// again.
			Destroy(hit.gameObject);
			numPages += 1;
		}

		//--------------------------------------------------------------
		//if player hits an npc
		//--------------------------------------------------------------
		if(hit.gameObject.tag == "NPC" && !talkedToDad) {	
			talkedToDad = true;
			if(!fSprite.IsPlaying("StandUp")){
				fSprite.Play("StandUp");
			}
			fCollider.enabled = false;
			tm.facedObject = GameObject.Find("Father");
			tm.startConvo("Father");
		}
		//--------------------------------------------------------------
		//load new scene if player hits door collider
		//--------------------------------------------------------------
		if(hit.gameObject.tag == "Door") {	
			// questNum is read through the type, hence the global:: prefix that skips the field of
			// the same name.
			if(Application.loadedLevelName == "waterfall" && global::GLOBAL.questNum == 6){
				Application.LoadLevel("enterCave");
			}
			if(Application.loadedLevelName == "waterfallCave" && talkedToDad){
				Application.LoadLevel("searchParty2");
			}
		}
	}

	private float CalculateJumpVerticalSpeed(float targetJumpHeight){
		//from the jump height and gravity we deduce the upwards speed
		//for the character to reach at the apex.
		return Mathf.Sqrt(2 * targetJumpHeight * movement.gravity);
	}

	//Determine if the user is on a wall, and what side
	private bool OnWall(){
		//ray cast down the side of the player
		var rightDir = new Vector3(1,0,0);
		var leftDir = new Vector3(-1,0,0);
		//If the player is on the left wall
		if(Physics.Raycast(tr.position, leftDir, (0.01f+controller.radius))){
			//Player hit the wall jump button this frame on the wall
			if(Time.time - movement.leftLastPressed < .1){
				//only record collisions if the player isn't already on the wall, and the player hasn't already jumped off the wall so quick
				if(!wallRun.onLeftWall && (Time.time - wallRun.wallJumpTime > 0.1)){
					//store the time the player hit the wall
					wallRun.wallCollisionTime = Time.time;
					//store the current velocity at time of collision, to get head height before sliding
					wallRun.collisionVelocity = movement.velocity.y;
					wallRun.enabled = true;
				}
				wallRun.onLeftWall = true;
				jumping.wallJumpDir = new Vector3(.800f,.800f,0.0f);
			}
		}
		else{
			//alert player is no longer on wall
			wallRun.onLeftWall = false;
		}
		//if the player is on the right wall
		if(Physics.Raycast(tr.position, rightDir, (0.01f+controller.radius))){
			if(Time.time - movement.rightLastPressed < .1){
				if(!wallRun.onRightWall && (Time.time - wallRun.wallJumpTime > 0.1)){
					wallRun.wallCollisionTime = Time.time;
					wallRun.collisionVelocity = movement.velocity.y;
					wallRun.enabled = true;
				}
				wallRun.onRightWall = true;
				jumping.wallJumpDir = new Vector3(-.800f,.800f,0.0f);
			}
		}
		else{
			wallRun.onRightWall = false;
		}
		if(wallRun.onRightWall || wallRun.onLeftWall){
			return true;
		}
		return false;
	}

	private bool NearWall(){
		//ray cast down the side of the player
		var rightDir = new Vector3(1,0,0);
		var leftDir = new Vector3(-1,0,0);

		//If the player is on the left wall
		if(Physics.Raycast(tr.position, leftDir, (0.02f+controller.radius))){
			jumping.wallJumpDir = new Vector3(.800f,.800f,0.0f);
			return true;
		}
		//if the player is on the right wall
		if(Physics.Raycast(tr.position, rightDir, (0.02f+controller.radius))){
			jumping.wallJumpDir = new Vector3(-.800f,.800f,0.0f);
			return true;
		}
		return false;
	}

	private Vector3 Jump(Vector3 velocity){
		//if player is grounded and the space is held down this frame
		if (jumping.enabled && canControl && (Time.time - jumping.lastButtonDownTime < .2)){
			//we're no longer grounded
			grounded = false;
			//remeber we are mid jump
			jumping.jumping = true;
			jumping.lastStartTime = Time.time;
			//to prevent the OnCollisionHit from counting a second time, we  stop counting this in-frame space down event
			jumping.lastButtonDownTime = -100;
			jumping.holdingJumpButton = true;

			//first, negate the velocity, to know what we're adding to
	        velocity.y = 0;
			//Determine what velocity will generate the target jump height
			velocity += jumping.jumpDir * CalculateJumpVerticalSpeed(jumping.baseHeight);

			SendMessage("OnJump", SendMessageOptions.DontRequireReceiver);
		}
		else{
			jumping.holdingJumpButton = false;
		}
		return velocity;
	}

	private Vector3 WallJump(Vector3 velocity){
		//remeber we are mid jump
		jumping.wallJumping = true;
		jumping.lastStartTime = Time.time;
		//nullify the space button this frame, since we assume it was down
		jumping.lastButtonDownTime = -100;
		movement.wallRunning = false;
		
		wallRun.enabled = true;
		wallRun.wallJumpTime = Time.time;

		//we've successfully detached
		wallRun.onLeftWall = false;
		wallRun.onRightWall = false;

		//first, negate the velocity
		//get rid of all velocity, so wall jumps are consistent 45 degrees
        velocity.x = 0;
        velocity.y = 0;
		//then use the velocity to add to
		//Determine what velocity will generate the target jump height
		velocity += jumping.wallJumpDir * CalculateJumpVerticalSpeed(wallRun.wallJumpHeight);

		SendMessage("OnJump", SendMessageOptions.DontRequireReceiver);

		return velocity;
	}

	private bool IsGroundedTest(){
		//tests the normal axis to see if the player is on the ground or not
		//any normal pointing even slightly up counts as ground
		return (groundNormal.y > 0.01f);
	}

	//define a function that returns what the character facing is
	public string GetFacing(Vector3 velocity) {
		// With both keys held, the previous facing is kept.
		if(Input.GetButton("Left") && Input.GetButton("Right")){
			return movement.facing;
		}
		if(Input.GetButton("Left")){
			movement.facing = "left";
		}
		else if(Input.GetButton("Right")){
			movement.facing = "right";
		}
		
		return movement.facing;
	}
}
