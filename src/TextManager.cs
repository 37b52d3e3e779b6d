/*
 * Runs the player's conversations with NPCs and signs. On Space it looks up the object on the tile
 * the player faces in a position-keyed collision dictionary, starts that object's dialogue from
 * the text container, steps through its lines, and runs a multiple-choice quiz when the next line
 * reads "quiz". When a conversation ends it advances quest, quiz and GUI counters according to the
 * partner's name and the current stage, may remove NPCs from the map, and hands movement back.
 * Start must run before Update, because Update relies on the components and the GLOBAL object that
 * Start looks up.
 */
using UnityEngine;
using UnityScript.Lang;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class TextManager : MonoBehaviour
{
	
	//checking if player wants to interact
	private Vector3 facedPosition;
	private Vector3 facedDifference;
	/// <summary>
	/// Set on each Space press that finds an entry in the collision dictionary. The
	/// end-of-conversation checks read its name, so it must still be the object that began the
	/// conversation.
	/// </summary>
	public GameObject facedObject;
	/// <summary>
	/// True from startConvo until Space is pressed past the last line. While it is true, Space
	/// steps through text instead of searching for a new partner.
	/// </summary>
	public bool interacting;
	
	//processing text
	private string[] currentText;
	/// <summary>
	/// The line being shown. Stepping, quiz responses and the wrong-answer hint all replace it.
	/// </summary>
	public string currentLine;
	/// <summary>
	/// Index into currentText. Setting it to currentTextLength makes the next Space end the
	/// conversation.
	/// </summary>
	private int currentLineNum;
	private int currentTextLength;

	//quiz information
	public bool quiz;
	private int quizLength;
	/// <summary>
	/// Index into quizAnswers, chosen with Up/Down and reset to 0 after each answered quiz.
	/// </summary>
	public int selectedQuizAnswer;
	public string[] quizAnswers;
	private string[] quizResponses;
	private string quizA0;
	private string quizA1;
	private int quizProg;
	
	//collisions
	public GameObject collisionManager;
	/// <summary>
	/// Keys are tile positions written as "x, y" from each float's ToString, which is the same
	/// format Update builds for the faced tile.
	/// </summary>
	private Dictionary<string,GameObject> collisionDict = new Dictionary<string,GameObject>();
	
	//NPC action freezing
	private PlayerMovement movementScript;
	private CharacterMotor wMovement;
	
	//Text storage
	public GameObject textContainer;
	public string tcName = "enter name";
	public TextContainer tcScript;
	public object ts;

	public GUIController gui;
	private GLOBAL GLOBAL;
	
	/// <summary>
	/// While this is true, the next Space only clears it and does nothing else.
	/// </summary>
	public bool questDisplay;
	
	//variables for maze completion
	private Array mazeList = new Array(new string[] {"Gabriela", "Manuel", "Lita", "Carlos","Camilo"});
	/// <summary>
	/// Set once the Maze level's name list is empty. After that, the next conversation that ends at
	/// quest 2 adds page 0 and advances the quest.
	/// </summary>
	private bool mazeComplete = false;
	
	//sprites for freezing animation
	public tk2dAnimatedSprite charSprite;
	public CharacterMotor charMotor;
	
	/// <summary>
	/// Time the last conversation ended. In the waterfall cave, jumping stays disabled while less
	/// than 0.3 seconds have passed since then.
	/// </summary>
	public float iTime;
	
	/// <summary>
	/// Records Time.time when the maze-completion step runs at quest 2.
	/// </summary>
	public float endCamilo = 0;
	
	
	//getting the status variables, collision dictionary, and text story
	public virtual void Start ()
	{
		// gui is only looked up in the capitol level; in other levels it keeps whatever the
		// inspector assigned.
		if(Application.loadedLevelName == "capitol")
			gui = (GUIController)GameObject.Find("GUIController").GetComponent("GUIController");
				
		if(collisionManager)
		collisionDict = (collisionManager.GetComponent("CollisionManager") as CollisionManager).collisionDict;
		
		// Top-down levels use PlayerMovement. The two waterfall levels use the Player's
		// CharacterMotor instead, and Space returns early there, so no faced-tile lookup runs.
		if(Application.loadedLevelName != "waterfall" && Application.loadedLevelName != "waterfallCave")
		movementScript = (PlayerMovement)GetComponent("PlayerMovement");
		
		else if(Application.loadedLevelName == "waterfall" || Application.loadedLevelName == "waterfallCave")
			charMotor = (CharacterMotor)GameObject.Find("Player").GetComponent("CharacterMotor");
		// Fetched in every level; canControl skips it when this object has no such component.
		wMovement = (CharacterMotor)GetComponent("CharacterMotor");
		
		// The component is found by the type name held in tcName, so that string must name a
		// TextContainer subclass on textContainer, for example Town1_TextContainer.
		tcScript = (TextContainer)textContainer.GetComponent( tcName );
		this.GLOBAL = (GLOBAL)GameObject.Find("GLOBAL").GetComponent("GLOBAL");
	}
	
	//checks for movements and interactions
	public virtual void Update ()
	{
		
		// In the cave, jumping is off for 0.3 s after a conversation ends and on afterwards.
		// During a conversation the motor is frozen by the block below instead.
		if (Application.loadedLevelName == "waterfallCave" && !interacting && Time.time - iTime <= 0.3f)
			charMotor.jumping.enabled = false;
		else if (Application.loadedLevelName == "waterfallCave" && !interacting && Time.time - iTime > 0.3f)
			charMotor.jumping.enabled = true;
		// Velocity is zeroed every frame as well as control being removed, so the player does not
		// keep moving with leftover velocity while text is shown.
		if(Application.loadedLevelName == "waterfallCave" && interacting)
		{
			charMotor.canControl = false;
			charMotor.movement.velocity.x = 0;
			charMotor.movement.velocity.y = 0;
			charMotor.movement.velocity.z = 0;
			charSprite.Stop();
		}
		
		
		if(Input.GetButtonDown("Space")){
			
			if(questDisplay)
			{
				questDisplay = false;
			}		
			else if(!interacting) 
			{
				if(Application.loadedLevelName == "waterfall" || Application.loadedLevelName == "waterfallCave")
					return;
				else {
				// Faced tile is the player's own position plus a unit step. For example, standing
				// at (4, 7) facing up gives (4, 8), which is looked up as the key "4, 8".
				facedPosition = this.transform.position + getFacedDifference();
				
				if(collisionDict != null && collisionDict.ContainsKey(facedPosition.x.ToString() + ", " + facedPosition.y.ToString())){
					facedObject = collisionDict[facedPosition.x.ToString() + ", " + facedPosition.y.ToString()];
					// A conversation starts only for NPC-tagged objects, only with the journal
					// closed, and only when more than 2 seconds have passed since the GUI's
					// endCamilo time.
					if(facedObject.tag == "NPC" && !this.GLOBAL.GUIController.journalDisplay && Time.time - this.GLOBAL.GUIController.endCamilo > 2){
						startConvo(facedObject.name);
					}
				}
				}
			} 
			else {
				Debug.Log("current dialogue = " + tcScript.currentDialogue);
				Debug.Log("current dialogue = " + tcScript.currentDialogue);
				Debug.Log("current dialogue = " + tcScript.currentDialogue);
				
				// Normal step: advance while a next line exists and it is not the quiz marker.
				if(currentLineNum+1 < currentTextLength && currentText[currentLineNum+1] != "quiz") {
					
					currentLineNum++;
					currentLine = currentText[currentLineNum];
					
					
				}
				else if(currentLineNum+1 < currentTextLength && currentText[currentLineNum+1] == "quiz" && !quiz){
					quiz = true;
					quizAnswers = tcScript.quizDict[facedObject.name];
					quizResponses = tcScript.quizResponseDict[facedObject.name];
					quizLength = quizAnswers.Length;
					quizA0 = quizAnswers[0];
					quizA1 = quizAnswers[1];
					Debug.Log("quizzing");
				} else if(quiz){
					var selectedAnswer = quizAnswers[selectedQuizAnswer];
					
					Debug.Log(selectedAnswer);
					
					quiz = false;
					currentLine = quizResponses[selectedQuizAnswer];
					if(currentLine == "Correct!"){
						selectedQuizAnswer = 0;
						this.GLOBAL.AdvanceQuiz();
						// Skips the quiz marker. With currentLineNum 3 and the marker at index 4,
						// the line shown becomes index 5, so a line must follow the marker.
						currentLineNum+=2;
						currentLine = currentText[currentLineNum];
						
						
						// A correct answer moves the bill on only for the matching NPC at the
						// expected playerCounter stage. Representative E counts once, guarded by
						// gui.repE.
						if(gui.playerCounter == 1 && facedObject.name == "Senator C - Chair, Natural Resources Committee"){ //adding the first senator bill
						    gui.playerUp();
							this.GLOBAL.AdvanceQuest();
							tcScript.NextDialogue();
							
						} else if(gui.playerCounter == 2 && facedObject.name == "Senator Z"){ //adding the senator bill
						    gui.playerUp();
							this.GLOBAL.AdvanceQuest();
							tcScript.NextDialogue();
							
						} else if(facedObject.name == "Representative H" && gui.playerCounter == 4){
														tcScript.NextDialogue();
							gui.playerUp();

						}else if(gui.playerCounter == 0 && facedObject.name == "Representative T") {
							tcScript.NextDialogue();
							gui.playerUp();
						} else if(gui.playerCounter < 5 && gui.playerCounter >= 1 && facedObject.name == "Representative E"){ //adding the representative bill
							if(!gui.repE){
								gui.repE = true;
								gui.playerUp();
								tcScript.NextDialogue();
								// When Q and R are already done as well, a second NextDialogue
								// moves the container's text on one more stage.
								if(gui.repQ && gui.repR)
									tcScript.NextDialogue();
							}
						} else if(facedObject.name == "Representative W - Speaker of the Chamber of Representatives" && gui.playerCounter == 5){
							//successful bill pass in the representatives
							gui.toggleFinish();
							gui.stopTimer();
							gui.playerUp();

						}
 					}
					else {//incorrect answer
						
						
						
						
							// Jumping currentLineNum to the end makes the next Space close the
							// conversation after the hint has been read.
							gui.skip();
							selectedQuizAnswer = 0;
							currentLineNum = currentTextLength;
							currentLine = "That's not quite right... Check the pages you have collected and try again";
						}
				} else {
					// End of conversation: the checks below all run on this same press, in order,
					// and each tests the name of the object that started the talk.
					Debug.Log("End interaction");
					interacting = false;
					iTime = Time.time;
					if(GLOBAL.questNum == 0 && facedObject.name == "Mom"){
						this.GLOBAL.AdvanceQuest();
						tcScript.NextDialogue();
					}
					if(GLOBAL.questNum == 1 && facedObject.name == "Biologist"){
						this.GLOBAL.AdvanceQuest();
						tcScript.NextDialogue();
						
					}
					
					// mazeComplete is only set further down, so this runs when a later
					// conversation ends while questNum is still 2, such as the QuestComplete talk
					// started below.
					if(GLOBAL.questNum == 2 && mazeComplete){
						
						endCamilo = Time.time;
						
						
						this.GLOBAL.AddPage(0);

						this.GLOBAL.AdvanceQuest();
						Debug.Log("advancing from maze");
					
					}
					// Array reference comparison: true only when this conversation was started
					// from the same array that is now stored under "Father".
					if(GLOBAL.questNum == 5 && currentText == tcScript.dialogueDict["Father"])
						this.GLOBAL.AdvanceQuest();
					
					// Removing the key frees the tile for later lookups, and Destroy takes the
					// aide out of the scene.
					if(facedObject.name == "Legislative Aide Z" && gui.playerCounter == 2){
						collisionDict.Remove(facedPosition.x.ToString() + ", " + facedPosition.y.ToString());
						Destroy(facedObject);
					}
					if(facedObject.name == "Legislative Aide X" && gui.playerCounter == 3){
						collisionDict.Remove(facedPosition.x.ToString() + ", " + facedPosition.y.ToString());
						Destroy(facedObject);
					}
					if(facedObject.name == "Legislative Aide W" && gui.playerCounter == 5){
						collisionDict.Remove(facedPosition.x.ToString() + ", " + facedPosition.y.ToString());
						Destroy(facedObject);
					}
					
					// Both "Dante" and "Dante " (with a trailing space) are removed from the map,
					// but only the first advances the quest.
					if(Application.loadedLevelName == "capitol")
					if(facedObject.name == "Dante" || facedObject.name == "Dante "){
						if(facedObject.name == "Dante")
							this.GLOBAL.AdvanceQuest();
						collisionDict.Remove(facedPosition.x.ToString() + ", " + facedPosition.y.ToString());
						Destroy(facedObject);
					}
					if(facedObject.name == "Senator A") 
						if(GLOBAL.questNum <= 8 || GLOBAL.questNum == 10){
						this.GLOBAL.AdvanceQuest();
						tcScript.NextDialogue();
					}
					// These branches are chained, so at most one of them fires per conversation
					// end.
					if(facedObject.name == "Senator G - Member, Natural Resources Committee" && gui.playerCounter == 0) {//introducing the senator bills
						print("Should advance dialogue");
						this.GLOBAL.AdvanceQuiz();
						this.GLOBAL.AdvanceQuest();
						tcScript.NextDialogue();
						gui.playerUp();
						
						
					}else if(facedObject.name == "Senator X - President of the Senate" && gui.playerCounter == 3){//introducing the representative bills
						
						tcScript.NextDialogue();
						gui.toggleFinish();
						gui.stopTimer();
						this.GLOBAL.AdvanceQuiz();
						this.GLOBAL.AdvanceQuest();
						gui.playerUp();
						
						print ("On quest #: " + GLOBAL.questNum);
					gui.senateExit();
					} else if(facedObject.name == "Representative R" && gui.playerCounter < 5 && gui.playerCounter > 1) {//adding the next representative bill
						if(!gui.repR){
							this.GLOBAL.AdvanceQuiz();
							gui.playerUp();
							gui.repR = true;
							if(gui.repQ && gui.repE)
								tcScript.NextDialogue();

						}
					}else if(facedObject.name == "Representative Q" && gui.playerCounter < 5 && gui.playerCounter > 1) {//adding the representative bill
						if(!gui.repQ){
							this.GLOBAL.AdvanceQuiz();
							gui.playerUp();
							gui.repQ = true;
							if(gui.repR && gui.repE)
								tcScript.NextDialogue();

						}
					} else if(facedObject.name == "Representative W - Speaker of the Chamber of Representatives" && gui.playerCounter == 6){
						gui.GameOver();
					}
					// Talking to a listed farmer removes that name; for example, with three names
					// left, talking to one leaves two. When the list empties, the completion
					// conversation starts at once.
					if(Application.loadedLevelName == "Maze"){
						for ( var x = 0; x < mazeList.length; x++)
				   		{
						
				   		    if(object.Equals(mazeList[x], facedObject.name))
							mazeList.RemoveAt(x);
						
				   		}
						if(mazeList.length == 0 && !mazeComplete){
							mazeComplete = true;
							startConvo("QuestComplete");
							
							
						}
					}	
					
					// Control is given back last, unless a startConvo above began the completion
					// talk, which keeps the player still.
					canControl(!interacting);
				}
			}
		}
		
		// Up/Down move the selection with wraparound: with three answers, Up from 0 gives 2 and
		// Down from 2 gives 0.
		if(Input.GetButtonDown("Up") && quiz){
			if(selectedQuizAnswer ==0)
				selectedQuizAnswer = quizAnswers.Length-1;
			else
				selectedQuizAnswer--;
		}
		if(Input.GetButtonDown("Down") && quiz){
			if(selectedQuizAnswer == quizAnswers.Length-1)
				selectedQuizAnswer = 0;
			else
				selectedQuizAnswer++;
		}
	}
	
	//gets the direction the player is "looking", allows them to talk to entities in that direction
	public virtual Vector3 getFacedDifference(){
		Vector3 movementFacing;
		// Unit vector for the facing string. An unrecognised value gives zero, so the lookup
		// checks the player's own tile.
		if(movementScript.facing == "left")
			movementFacing = new Vector3(-1,0,0);
		else if(movementScript.facing == "right")
			movementFacing = new Vector3(1,0,0);
		else if(movementScript.facing == "up")
			movementFacing = new Vector3(0,1,0);
		else if(movementScript.facing == "down")
			movementFacing = new Vector3(0,-1,0);
		else
			movementFacing = new Vector3( 0, 0, 0);
		return movementFacing;
	}
	
	//checking if the player can control their movements
	public virtual void canControl (bool val)
	{
		// Either component may be absent depending on the level, so each is checked before use.
		if(movementScript)
		movementScript.canControl = val;
		if(wMovement)
		wMovement.canControl = val;
	}
	
	/// <summary>
	/// Passes straight through to the text container's senate and house dialogue switches.
	/// </summary>
	public void senateDialogue(){
		tcScript.senateDialogue();

	}
	public void houseDialogue(){
		tcScript.houseDialogue();
	}
	
	//Starts interactions between NPCs and player, freezes the player and resets the animation.
	public virtual void startConvo (string NPC)
	{
		Debug.Log("starting");
		// interacting is set first so that the next Space steps through text, and the sprite is
		// reset to its first frame.
		interacting = true;
		canControl(false);
		charSprite.StopAndResetFrame();	
		// currentText keeps the array stored for this key at this moment, so a NextDialogue during
		// the talk only affects the next startConvo.
		currentText = tcScript.dialogueDict[NPC];
		currentLineNum = 0;
		currentLine = currentText[currentLineNum];
		currentTextLength = currentText.Length;
		if(charMotor)
		charMotor.jumping.enabled = false;
	}
}
