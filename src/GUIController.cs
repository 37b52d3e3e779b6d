/*
 * Draws every on-screen overlay for a scene with Unity's immediate-mode GUI and handles the keys
 * and buttons that open and close those overlays. Update reads input each frame: H toggles the
 * quest box, M toggles mute, and Space closes whatever is open, pages through journal text or
 * loads the next scene. OnGUI draws each overlay whose flag is set. The Display methods set a
 * flag, lock movement through canControl(false) and hide the quest box, while the closing paths
 * call canControl(true). A scene clock, pausable while the journal is open, and two progress
 * counters drive the senate and house sequences.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class GUIController : MonoBehaviour
{

	public GameObject player;	
	public bool visible = true;
	public AudioClip cerulean_warbler;
	public AudioClip chainsaw;

	//GUI vars
	
	TextManager tm;
	string currentString;
	string NPCName;
	Texture2D speakerTex;

	public bool questDisplay = false;
	bool capInfoDisplay = false;
	bool jumpInfoDisplay = false;
	bool resetDisplay = false;

	public bool journalDisplay = false;
	public bool journalUI = false;
	/// <summary>
	/// Set when a quest request arrives while a journal entry is open; the quest box is then shown
	/// once the journal is closed with Space.
	/// </summary>
	private bool displayQuestOnExit = false;

	string currentQuestText;
	string currentQuestHeader;
	string currentJournalText;
	int currentJournalPage;
	/// <summary>
	/// Index of the text part within the open journal entry; Space advances it through
	/// tc.journalDict[currentJournalPage].
	/// </summary>
	int journalPart;

	public GameObject textContainer;
	public string tcName = "enter name";
	TextContainer tc;
	GLOBAL GLOBAL;

	//for movement lock
	PlayerMovement movement;
	CharacterMotor wMovement;

	/// <summary>
	/// Cleared only on the title card, which hides the four top-right menu buttons.
	/// </summary>
	bool showGUI = true;
	
	string infoTitle;
	public bool infoDisplay = false;
	private bool doNotInfoDisplay = false;

	//for quiz
	public bool quiz;
	public int sQuizAnswer;
	public string[] quizAnswers;

	//for GUIStyle saving
	public GUIStyle dialogueHeaderStyle;
	public GUIStyle dialogueTextStyle;
	public GUIStyle questHeaderStyle;
	public GUIStyle questTextStyle;
	public GUIStyle infoBoxStyle;
	public GUIStyle doNotEnterStyle;
	public GUIStyle resetBoxStyle;
	public GUIStyle journalStyle;
	public GUIStyle journalSelectStyle;
	public GUIStyle menuButtonStyle;

	public GUIStyle spaceBarStyle;
	public GUIStyle timerStyle;
	public GUIStyle counterStyle;
	public GUIStyle quizAnswerStyle;
	public GUIStyle sQuizAnswerStyle;

	public Texture2D helpImg;
	public Texture2D muteImg;
	public Texture2D volumeImg;
	public Texture2D journalImg;
	public Texture2D soundIconImg;
	public Texture2D resetIconImg;
	public Texture2D smokeImg;
	
	public float startTime;
	public bool secondPopUp;
	/// <summary>
	/// Time.time at which a journal entry was closed with Space in the Maze scene.
	/// </summary>
	public float endCamilo = 0;

	//maze
	bool playedWarblers = false;
	bool playedManuel = false;
	public bool repR = false;
	public bool repQ = false;
	public bool repE = false;
	
	//search party
	int tick = 0;
	public int playerCounter = 0;
	int danteCounter = 0;
	/// <summary>
	/// Scene clock in displayed minutes: 480 shows as 8:00, and it grows by Time.deltaTime while
	/// running, so one real second is one displayed minute.
	/// </summary>
	private float timer = 480;
	int hours = 0;
	int minutes = 0;
	string time;
	string timerText;
	bool running;
	bool showTime;
	public bool finished = false;
	
	/// <summary>
	/// Maze NPCs still to be spoken to; entries are removed in OnGUI, and an empty array lets Space
	/// on the quest box load searchParty1.
	/// </summary>
	public string[] remainingMaze = new string[]{"Camilo", "Carlos", "Gabriela", "Lita", "Manuel"};

	MusicSingleton musicPlayer;

	bool spacedTown1 = false;
	bool spacedWaterfall = false;

	public virtual void Start ()
	{
		if (player) {
			tm = (TextManager)player.GetComponent (typeof(TextManager));
			if (Application.loadedLevelName != "waterfall" && Application.loadedLevelName != "waterfallCave")
			movement = (PlayerMovement)player.GetComponent ("PlayerMovement");
			else if (Application.loadedLevelName == "waterfall" || Application.loadedLevelName == "waterfallCave")
			wMovement = (CharacterMotor)player.GetComponent ("CharacterMotor");
		}
		
		// The component is looked up by the type name held in tcName, so that string must name a
		// component on textContainer.
		tc = (TextContainer)textContainer.GetComponent (tcName);
		
		// Both lookups need scene objects named exactly "GLOBAL" and "MusicPlayer";
		// GameObject.Find returns null otherwise and the GetComponent call then throws.
		GLOBAL = (GLOBAL)GameObject.Find ("GLOBAL").GetComponent ("GLOBAL");
		musicPlayer = (MusicSingleton)GameObject.Find ("MusicPlayer").GetComponent ("MusicSingleton");
		
		// These copies replace any inspector values; timerStyle, counterStyle, quizAnswerStyle and
		// sQuizAnswerStyle are not copied and keep their serialized values.
		dialogueHeaderStyle = GLOBAL.dialogueHeaderStyle;
		dialogueTextStyle = GLOBAL.dialogueTextStyle;
		questHeaderStyle = GLOBAL.questHeaderStyle;
		questTextStyle = GLOBAL.questTextStyle;
		infoBoxStyle = GLOBAL.infoBoxStyle;
		doNotEnterStyle = GLOBAL.doNotEnterStyle;
		resetBoxStyle = GLOBAL.resetBoxStyle;
		journalStyle = GLOBAL.journalStyle;
		journalSelectStyle = GLOBAL.journalSelectStyle;
		menuButtonStyle = GLOBAL.menuButtonStyle;
		spaceBarStyle = GLOBAL.spaceBarStyle;
		
		//hides buttons on title card
		
		if (Application.loadedLevelName == "titleCard") {
			showGUI = false;
		}
		
		// Only the icon is chosen here from the stored mute flag; the listener volume itself is
		// not changed.
		if (GLOBAL.muted)
			soundIconImg = muteImg;
		else
			soundIconImg = volumeImg;
		
		// Town1 opens with the quest box and records startTime, which the 60-second second pop-up
		// in Update measures from.
		if (Application.loadedLevelName == "Town1") {
			DisplayQuest ();
			startTime = Time.time;
		} else if (Application.loadedLevelName == "waterfall") {
			jumpInfoDisplay = true;
			canControl (false);
		} else if (Application.loadedLevelName == "capitol") {
			capInfoDisplay = true;
			canControl (false);
		}
	}

	public virtual void Update ()
	{
		Debug.Log ("questNum: " + GLOBAL.questNum);
		Debug.Log ("totalPages: " + GLOBAL.totalPages);

		// The clip comparison makes each swap happen once: entering the senate or house while the
		// city clip plays switches to the inside track, and leaving switches back only while the
		// legislature clip plays.
		if (Application.loadedLevelName == "capitol") {		
			if (GLOBAL.inSenate || GLOBAL.inHouse) {
				if (musicPlayer.GetComponent<AudioSource>().clip == musicPlayer.city) {
					musicPlayer.ToggleInsideAudio (true);
				}
			}
		
			if (Application.loadedLevelName == "capitol" && !GLOBAL.inSenate && !GLOBAL.inHouse) {
				if (musicPlayer.GetComponent<AudioSource>().clip == musicPlayer.legislature)
					musicPlayer.ToggleInsideAudio (false);
			}
		}

		//GUI controls
		if (Input.GetButtonDown ("H")) {
			if (!questDisplay) {
				DisplayQuest ();
			} else {
				questDisplay = false;
				canControl (true);
			}
		}

		// Any nonzero volume counts as unmuted, so a press sets volume to 0; only an exact 0
		// restores it to 1.
		if (Input.GetButtonDown ("M")) {
			float currVol = AudioListener.volume;
			
			if (currVol == 0) {
				AudioListener.volume = 1;
				soundIconImg = volumeImg;
				GLOBAL.muted = false;
			} else {
				AudioListener.volume = 0;
				soundIconImg = muteImg;
				GLOBAL.muted = true;
			}
		}

		if (Input.GetButtonDown ("Space")) {
			if (jumpInfoDisplay) {
				jumpInfoDisplay = false;
				canControl (true);
			}
			// The "capital" box is left open here for the block below, which loads the capitol.
			if (infoDisplay && infoTitle != "capital") {
				infoDisplay = false;
				canControl (true);
			}
			
			if (capInfoDisplay) {
				capInfoDisplay = false;
				canControl (true);
			}
			
			if (doNotInfoDisplay) {
				doNotInfoDisplay = false;
				canControl (true);
			}
			
			// This block runs after the individual flags above were already cleared, so here
			// doNotInfoDisplay is always false, and infoDisplay is still set only for "capital".
			if (questDisplay || infoDisplay || doNotInfoDisplay) {
				// In the Maze, dismissing the quest box after all five names are removed from
				// remainingMaze loads the search party scene.
				if (Application.loadedLevelName == "Maze" && questDisplay && remainingMaze.Length == 0) {
					questDisplay = false;
					Application.LoadLevel ("searchParty1");
				}
				questDisplay = false;
				if (infoDisplay && infoTitle == "capital") {
					infoDisplay = false;
					Application.LoadLevel ("capitol");
				}
				infoDisplay = false;
				if (!journalDisplay)
					canControl (true);
			}
				
			// Checked before the journal block, so a grid reopened by closing an entry below stays
			// open until the next press.
			if (journalUI) {
				journalUI = false;
				running = true;
				canControl (true);
			}
			
			// A page marked "y" with parts left advances one part per press; an entry with three
			// parts needs three presses to close, and an unfound page closes on the first press.
			if (journalDisplay) {
				canControl (false);
				if (GLOBAL.pagesObtained [currentJournalPage] == "y" && tc.journalDict [currentJournalPage].Length - 1 > journalPart) {
					journalPart++;
					currentJournalText = tc.journalDict [currentJournalPage] [journalPart];
				} else {
					if (Application.loadedLevelName == "Maze")
						endCamilo = Time.time;
					
					journalDisplay = false;
					running = true;
					canControl (true);
					
					// DisplayJournalUI sets running false and locks control again, so in that
					// branch the reader returns to the page grid with the clock still paused.
					if (displayQuestOnExit) {
						DisplayQuest ();
						displayQuestOnExit = false;
					} else {
						DisplayJournalUI ();
					}
					
				}
			}
			
			if (resetDisplay) {
				resetDisplay = false;
				canControl (true);
			}
		}

		// Quiz state is mirrored from TextManager every frame so OnGUI can draw the answers and
		// the highlighted choice.
		if (tm) {
			quiz = tm.quiz;
			sQuizAnswer = tm.selectedQuizAnswer;
			quizAnswers = tm.quizAnswers;
		}

		//second pop up on town1

		if ((Time.time - startTime >= 60) && GLOBAL.questNum == 0 && !secondPopUp && Application.loadedLevelName == "Town1") {
			// Town1 shows the quest box a second time once 60 seconds have passed since Start
			// while quest 0 is still active; secondPopUp keeps it to one time.
			DisplayQuest ();
			secondPopUp = true;
		}

		//TIMER

		hours = Mathf.FloorToInt (timer / 60);
		minutes = Mathf.FloorToInt (timer - hours * 60);
		time = string.Format ("{0:0}:{1:00}", hours, minutes);
		// tick makes each hour count once: from 0 the senate schedule adds one at hours 9, 10, 11
		// and 12, and from 4 the house schedule adds one at hours 3 through 8.
		if ((hours == 9 && tick == 0) || (hours == 10 && tick == 1) || (hours == 11 && tick == 2) || (hours == 12 && tick == 3)) {
			tick++;
			danteCounter++;
		} else if ((hours == 3 && tick == 4) || (hours == 4 && tick == 5) || (hours == 5 && tick == 6) || (hours == 6 && tick == 7) || (hours == 7 && tick == 8) || (hours == 8 && tick == 9)) {
			tick++;
			danteCounter++;
		}

		// The thresholds match the counter limits drawn in OnGUI: six hours in the house or four
		// in the senate.
		if (danteCounter == 6 && GLOBAL.inHouse) {
			DisplayInfo ("hFailure");
			canControl (false);
			movement.houseReset (1);
		} else if (danteCounter == 4 && GLOBAL.inSenate) {
			DisplayInfo ("sFailure");
			canControl (false);
			movement.senateReset (1);
		}
		
		// Clock values below 480 are labelled PM and those from 480 up AM, so the house start of
		// 120 shows as "2:00 PM".
		if (finished)
			timerText = "Success!";
		else if (timer >= 480)
			timerText = time + " AM";
		else
			timerText = time + " PM";

		if (running)
			timer = timer + Time.deltaTime;
	}
	/// <summary>
	/// Location 1 restarts the senate schedule at tick 0 and any other value restarts the house
	/// schedule at tick 4; the clock is not touched here, as senateRollback and houseRollback set
	/// it separately.
	/// </summary>
	virtual public void danteReset (int location)
	{
		//starts back to beginning of scene
		if (location == 1) {
			tick = 0;
			tm.senateDialogue ();
		} else {
			tick = 4;
			tm.houseDialogue ();
		}
		danteCounter = 0;
		playerCounter = 0;
		repR = false;
		repQ = false;
		repE = false;
	}
	virtual public void playerUp ()
	{
		playerCounter++;
	}
	virtual public void showTimer ()
	{
		showTime = true;
	}
	virtual public void hideTimer ()
	{
		showTime = false;
	}
	virtual public void runTimer ()
	{
		running = true;
	}
	virtual public void stopTimer ()
	{
		running = false;
	}
	virtual public void skip ()
	{
		// Moves the clock ahead ten displayed minutes, which can cross an hour mark and add to
		// Dante's count on the next Update.
		timer = timer + 10;
	}
	virtual public void senateRollback ()
	{
		// 480 displays as 8:00, one hour before the first senate tick.
		timer = 480;
	}
	virtual public void houseRollback ()
	{
		// 120 displays as 2:00, one hour before the first house tick.
		timer = 120;
	}
	virtual public void toggleFinish ()
	{
		// While finished is true, Update shows "Success!" instead of the clock.
		if (finished)
			finished = false;
		else
			finished = true;
	}
	virtual public void senateExit ()
	{
		movement.senateExit ();
	}
	
	/// <summary>
	/// Boxes are drawn in code order, so later overlays such as the info boxes appear on top of
	/// earlier ones.
	/// </summary>
	virtual public void OnGUI ()
	{
		if (showTime) {
			GUI.Box (new Rect (Screen.width * 0.5f - 95, 30, 180, 90), "");
			//Text
			GUI.Box (new Rect (Screen.width * 0.5f - 75, 20, 100, 25), timerText, timerStyle);
			if (GLOBAL.inSenate) {
				// The denominators match the failure thresholds in Update: 4 in the senate and 6
				// in the house.
				GUI.Box (new Rect (Screen.width * 0.5f - 75, 90, 100, 25), "You: " + playerCounter + "/4", counterStyle);
				GUI.Box (new Rect (Screen.width * 0.5f - 10, 90, 100, 25), "Dante: " + danteCounter + "/4", counterStyle);
			} else if (GLOBAL.inHouse) {
				GUI.Box (new Rect (Screen.width * 0.5f - 75, 90, 100, 25), "You: " + playerCounter + "/6", counterStyle);
				GUI.Box (new Rect (Screen.width * 0.5f - 10, 90, 100, 25), "Dante: " + danteCounter + "/6", counterStyle);
			}
			
		}

		if (Application.loadedLevelName == "Town1") { 
			// Each blocked spot is matched by exact position. The message stays until Space is
			// pressed, and spacedTown1 is cleared only once the player is on none of the three
			// spots, so it shows again on return.
			if (player.transform.position.x == 41 && player.transform.position.y >= 3 && player.transform.position.y <= 5) {
				if (Input.GetButtonDown ("Space"))
					spacedTown1 = true;
				if (!spacedTown1) {
					GUI.Box (new Rect (Screen.width / 4, Screen.height / 4, Screen.width / 2, Screen.height / 2), "This passage is closed for now.", doNotEnterStyle);
				}
			} else if (player.transform.position.x == -5 && player.transform.position.y == -23 && GLOBAL.questNum < 2) { 
				if (Input.GetButtonDown ("Space"))
					spacedTown1 = true;
				if (!spacedTown1) {	
					GUI.Box (new Rect (Screen.width / 4, Screen.height / 4, Screen.width / 2, Screen.height / 2), "This passage is closed for now.", doNotEnterStyle);
				}
			} else if (player.transform.position.x == 41 && (player.transform.position.y == -24 || player.transform.position.y == -23)) {
				if (Input.GetButtonDown ("Space"))
					spacedTown1 = true;
				if (!spacedTown1) {	
					GUI.Box (new Rect (Screen.width / 4, Screen.height / 4, Screen.width / 2, Screen.height / 2), "Before traveling anywhere, you should learn more about what’s going on in your village.", doNotEnterStyle);
				}
			} else {
				spacedTown1 = false;
			}
		}

		if (Application.loadedLevelName == "waterfall") { 
			// The left exit above y = 5 stays blocked until questNum reaches 5, using the same
			// Space-to-dismiss flag pattern as Town1.
			if (player.transform.position.x < -7.62f && player.transform.position.y > 5 && GLOBAL.questNum < 5) {
				if (Input.GetButtonDown ("Space"))
					spacedWaterfall = true;
				if (!spacedWaterfall) {
					GUI.Box (new Rect (Screen.width / 4 + 25, Screen.height / 4 + 50, Screen.width / 2 - 50, Screen.height / 2 - 100), "You can't leave yet. There are still more pages of your father's journal to collect!", doNotEnterStyle);
				}
			} else {
				spacedWaterfall = false;
			}
		}

		if (showGUI) {
			//help button
			if (GUI.Button (new Rect (Screen.width - 32, 0, 32, 32), helpImg, menuButtonStyle)) {
				if (!questDisplay) {
					DisplayQuest ();
				} else {
					questDisplay = false;
					canControl (true);
				}
			}
			
			//sound button
			if (GUI.Button (new Rect (Screen.width - 74, 0, 32, 32), soundIconImg, menuButtonStyle)) {
				float currVol = AudioListener.volume;
				
				if (currVol == 0) {
					AudioListener.volume = 1;
					soundIconImg = volumeImg;
					GLOBAL.muted = false;
				} else {
					AudioListener.volume = 0;
					soundIconImg = muteImg;
					GLOBAL.muted = true;
				}
			}
			
			//journal button
			if (GUI.Button (new Rect (Screen.width - 116, 0, 32, 32), journalImg, menuButtonStyle)) {
				// Closes the reader or the page grid if either is open and resumes the clock;
				// otherwise opens the grid.
				if (journalDisplay) {
					journalDisplay = false;
					running = true;
					canControl (true);
				} else if (journalUI) {
					journalUI = false;
					running = true;
					canControl (true);
				} else {
					DisplayJournalUI ();
				}
				
			}
			
			//reset button
			
			if (GUI.Button (new Rect (Screen.width - 158, 0, 32, 32), resetIconImg, menuButtonStyle)) {
				// The reset box is a confirmation; Space cancels it in Update, and the button
				// drawn inside it performs the reset.
				if (!resetDisplay) {
					resetDisplay = true;
					canControl (false);
				} else {
					resetDisplay = false;
					canControl (true);
				}
			}
		}
		//GUI stuff
		
		if (tm && tm.interacting) {
			currentString = tm.currentLine;
			NPCName = tm.facedObject.name;
			
			// A faced object whose name contains "Sign" is drawn as a centred info box with no
			// portrait or speaker header.
			if (NPCName.Contains ("Sign")) {
				GUI.Box (new Rect (Screen.width / 4 - 20, Screen.height / 4 - 20, Screen.width / 2 + 40, Screen.height / 2 + 40), currentString, infoBoxStyle);

				// The bird clip plays only the first time, since playedWarblers is never cleared
				// for this component.
				if (NPCName.Contains ("BirdSign") && !playedWarblers) {
					this.GetComponent<AudioSource>().PlayOneShot (cerulean_warbler);
					playedWarblers = true;
				}
				
			} else {

				if (Application.loadedLevelName == "Maze") {
					// OnGUI runs repeatedly while the dialogue is open, but once the name is
					// removed IndexOf returns -1, so each NPC is removed only once; speaking to
					// "Lita" leaves Camilo, Carlos, Gabriela and Manuel.
					int mazeIndex = System.Array.IndexOf (remainingMaze, NPCName);
					if (mazeIndex > -1) {
						List<string> mazeList = new List<string> (remainingMaze);
						mazeList.RemoveAt (mazeIndex);
						remainingMaze = mazeList.ToArray ();
					}
				}
				
				// Every non-sign speaker name must have a portrait entry in tc.imgDict.
				speakerTex = tc.imgDict [NPCName];
				GUI.Box (new Rect (0, Screen.height - 200, Screen.width, 200), currentString, dialogueTextStyle);
				GUI.Label (new Rect (0, Screen.height - 200, Screen.width, 200), NPCName + ":", dialogueHeaderStyle);
				GUI.DrawTexture (new Rect (0, Screen.height - 450, 326, 450), speakerTex);
				
				GUI.Label (new Rect (0, Screen.height - 200, Screen.width, 200), "Space bar to continue...", spaceBarStyle);
				
				
				if (NPCName.Contains ("Manuel") && !playedManuel) {
					this.GetComponent<AudioSource> ().PlayOneShot (chainsaw);
					playedManuel = true;
				}
			}
			
			// quizAnswers must hold at least four entries. The rows sit 90 pixels apart, and the
			// selected row is drawn again on top with sQuizAnswerStyle to highlight it.
			if (quiz) {
				GUI.Box (new Rect (Screen.width / 4, Screen.height / 4.25f - 10, Screen.width / 1.75f, Screen.height / 1.5f + 10), "");
				GUI.Box (new Rect (Screen.width / 4, Screen.height / 4.25f - 10, Screen.width / 1.75f, Screen.height / 1.5f + 10), "");
				GUI.Box (new Rect (Screen.width / 4, Screen.height / 4.25f - 10, Screen.width / 1.75f, Screen.height / 1.5f + 10), "");
				
				GUI.Label (new Rect (Screen.width / 4 + 5, Screen.height / 4.25f - 5, Screen.width / 2, Screen.height / 2), "Use arrow keys to move and select answer with the spacebar.", quizAnswerStyle);
				
				GUI.Label (new Rect (Screen.width / 4 + 15, Screen.height / 4 + 15, Screen.width / 2, Screen.height / 2), quizAnswers [0], quizAnswerStyle);
				GUI.Label (new Rect (Screen.width / 4 + 15, Screen.height / 4 + 105, Screen.width / 2, Screen.height / 2), quizAnswers [1], quizAnswerStyle);
				GUI.Label (new Rect (Screen.width / 4 + 15, Screen.height / 4 + 195, Screen.width / 2, Screen.height / 2), quizAnswers [2], quizAnswerStyle);
				GUI.Label (new Rect (Screen.width / 4 + 15, Screen.height / 4 + 285, Screen.width / 2, Screen.height / 2), quizAnswers [3], quizAnswerStyle);
				
				if (sQuizAnswer == 0)
					GUI.Label (new Rect (Screen.width / 4 + 15, Screen.height / 4 + 15, Screen.width / 2, Screen.height / 2), quizAnswers [0], sQuizAnswerStyle);
				else if (sQuizAnswer == 1)
					GUI.Label (new Rect (Screen.width / 4 + 15, Screen.height / 4 + 105, Screen.width / 2, Screen.height / 2), quizAnswers [1], sQuizAnswerStyle);
				else if (sQuizAnswer == 2)
					GUI.Label (new Rect (Screen.width / 4 + 15, Screen.height / 4 + 195, Screen.width / 2, Screen.height / 2), quizAnswers [2], sQuizAnswerStyle);
				else if (sQuizAnswer == 3)
					GUI.Label (new Rect (Screen.width / 4 + 15, Screen.height / 4 + 285, Screen.width / 2, Screen.height / 2), quizAnswers [3], sQuizAnswerStyle);
			}
		}

		// quest box

		if (questDisplay) {
			GUI.Box (new Rect (Screen.width / 4, Screen.height / 4, Screen.width / 2, Screen.height / 2), currentQuestText, questTextStyle);
			// Header and text share one rectangle; the header is drawn as a label over the box.
			GUI.Label (new Rect (Screen.width / 4, Screen.height / 4, Screen.width / 2, Screen.height / 2), currentQuestHeader, questHeaderStyle);
		}

		//reset box

		if (resetDisplay) {
			string resetText = "Resetting the game will undo any progress you've made so far. If you'd like to cancel, press the space bar. If you still want to reset and go back to level selection, press the button below.";
			GUI.Box (new Rect (Screen.width / 4, Screen.height / 4, Screen.width / 2, Screen.height / 2), resetText, resetBoxStyle);
			// Confirming loads level selection, switches the music and clears the progress kept in
			// GLOBAL.
			if (GUI.Button (new Rect (Screen.width / 2 - 15, Screen.height * 0.75f - 60, 32, 32), resetIconImg, menuButtonStyle)) {
				Application.LoadLevel ("levelSelect");
				musicPlayer.LevelSelection ();
				GLOBAL.ResetVariables ();
			}
		}

		if (journalDisplay)
			GUI.Box (new Rect (Screen.width / 8, Screen.height / 8, Screen.width / 1.33f, Screen.height / 1.33f), currentJournalText, journalStyle);

		if (journalUI) {
			// A three-by-three grid of buttons, each a fifth of the screen, with the columns and
			// rows offset by 30 and 25 pixels respectively. GLOBAL.pagesObtained needs at least
			// nine entries.
			GUI.Box (new Rect (Screen.width / 8, Screen.height / 8, Screen.width * 3 / 4, Screen.height * 3 / 4 + 10), "");
			if (GLOBAL.pagesObtained [0] == "y") {
				if (GUI.Button (new Rect (Screen.width / 8 + 30, Screen.height / 8 + 25, Screen.width / 5, Screen.height / 5), "\n\nFather's Note", journalSelectStyle)) {
					DisplayJournal (0);
					journalUI = false;
				}
			} else {
				// Unfound pages get a blank button that still opens the entry, which then shows
				// the not-found text.
				if (GUI.Button (new Rect (Screen.width / 8 + 30, Screen.height / 8 + 25, Screen.width / 5, Screen.height / 5), "", journalSelectStyle)) {
					DisplayJournal (0);
					journalUI = false;
				}
			}
			
			if (GLOBAL.pagesObtained [1] == "y") {
				if (GUI.Button (new Rect (Screen.width / 8 + Screen.width / 5 + 60, Screen.height / 8 + 25, Screen.width / 5, Screen.height / 5), "\nWe're Contributing to a Global Extinction Crisis ", journalSelectStyle)) {
					DisplayJournal (1);
					journalUI = false;
				}
			} else {
				if (GUI.Button (new Rect (Screen.width / 8 + Screen.width / 5 + 60, Screen.height / 8 + 25, Screen.width / 5, Screen.height / 5), "", journalSelectStyle)) {
					DisplayJournal (1);
					journalUI = false;
				}
			}
			
			if (GLOBAL.pagesObtained [2] == "y") {
				if (GUI.Button (new Rect (Screen.width / 8 + Screen.width * 2 / 5 + 90, Screen.height / 8 + 25, Screen.width / 5, Screen.height / 5), "\nThree-quarters of the world's forests are owned by governments.", journalSelectStyle)) {
					DisplayJournal (2);
					journalUI = false;
				}
			} else {
				if (GUI.Button (new Rect (Screen.width / 8 + Screen.width * 2 / 5 + 90, Screen.height / 8 + 25, Screen.width / 5, Screen.height / 5), "", journalSelectStyle)) {
					DisplayJournal (2);
					journalUI = false;
				}
			}
			
			if (GLOBAL.pagesObtained [3] == "y") {
				if (GUI.Button (new Rect (Screen.width / 8 + 30, Screen.height / 8 + Screen.height / 5 + 50, Screen.width / 5, Screen.height / 5), "\nWhat makes for a successful common-property system? ", journalSelectStyle)) {
					DisplayJournal (3);
					journalUI = false;
				}
			} else {
				if (GUI.Button (new Rect (Screen.width / 8 + 30, Screen.height / 8 + Screen.height / 5 + 50, Screen.width / 5, Screen.height / 5), "", journalSelectStyle)) {
					DisplayJournal (3);
					journalUI = false;
				}
			}
			
			if (GLOBAL.pagesObtained [4] == "y") {
				if (GUI.Button (new Rect (Screen.width / 8 + Screen.width / 5 + 60, Screen.height / 8 + Screen.height / 5 + 50, Screen.width / 5, Screen.height / 5), "\nA case study of community forest management in action ", journalSelectStyle)) {
					DisplayJournal (4);
					journalUI = false;
				}
			} else {
				if (GUI.Button (new Rect (Screen.width / 8 + Screen.width / 5 + 60, Screen.height / 8 + Screen.height / 5 + 50, Screen.width / 5, Screen.height / 5), "", journalSelectStyle)) {
					DisplayJournal (4);
					journalUI = false;
				}
			}
			
			if (GLOBAL.pagesObtained [5] == "y") {
				if (GUI.Button (new Rect (Screen.width / 8 + Screen.width * 2 / 5 + 90, Screen.height / 8 + Screen.height / 5 + 50, Screen.width / 5, Screen.height / 5), "\nCommunity forestry is growing in importance due to political decentralization", journalSelectStyle)) {
					DisplayJournal (5);
					journalUI = false;
				}
			} else {
				if (GUI.Button (new Rect (Screen.width / 8 + Screen.width * 2 / 5 + 90, Screen.height / 8 + Screen.height / 5 + 50, Screen.width / 5, Screen.height / 5), "", journalSelectStyle)) {
					DisplayJournal (5);
					journalUI = false;
				}
			}
			
			if (GLOBAL.pagesObtained [6] == "y") {
				if (GUI.Button (new Rect (Screen.width / 8 + 30, Screen.height / 8 + Screen.height * 2 / 5 + 75, Screen.width / 5, Screen.height / 5), "\nWhat exactly is a 'local community' in the context of forest management?", journalSelectStyle)) {
					DisplayJournal (6);
					journalUI = false;
				}
			} else {
				if (GUI.Button (new Rect (Screen.width / 8 + 30, Screen.height / 8 + Screen.height * 2 / 5 + 75, Screen.width / 5, Screen.height / 5), "", journalSelectStyle)) {
					DisplayJournal (6);
					journalUI = false;
				}
			}
			
			if (GLOBAL.pagesObtained [7] == "y") {
				if (GUI.Button (new Rect (Screen.width / 8 + Screen.width / 5 + 60, Screen.height / 8 + Screen.height * 2 / 5 + 75, Screen.width / 5, Screen.height / 5), "\nWomen's participation is essential in community forestry", journalSelectStyle)) {
					DisplayJournal (7);
					journalUI = false;
				}
			} else {
				if (GUI.Button (new Rect (Screen.width / 8 + Screen.width / 5 + 60, Screen.height / 8 + Screen.height * 2 / 5 + 75, Screen.width / 5, Screen.height / 5), "", journalSelectStyle)) {
					DisplayJournal (7);
					journalUI = false;
				}
			}
			
			if (GLOBAL.pagesObtained [8] == "y") {
				if (GUI.Button (new Rect (Screen.width / 8 + Screen.width * 2 / 5 + 90, Screen.height / 8 + Screen.height * 2 / 5 + 75, Screen.width / 5, Screen.height / 5), "\n\nValuing the forest", journalSelectStyle)) {
					DisplayJournal (8);
					journalUI = false;
				}
			} else {
				if (GUI.Button (new Rect (Screen.width / 8 + Screen.width * 2 / 5 + 90, Screen.height / 8 + Screen.height * 2 / 5 + 75, Screen.width / 5, Screen.height / 5), "", journalSelectStyle)) {
					DisplayJournal (8);
					journalUI = false;
				}
			}
		}

		//info box

		if (infoDisplay) {
			// The text is looked up again from GLOBAL.infoDict by infoTitle on every draw.
			currentString = GLOBAL.infoDict [infoTitle];
			GUI.Box (new Rect (Screen.width / 4 - 20, Screen.height / 4 - 20, Screen.width / 2 + 40, Screen.height / 2 + 40), currentString, infoBoxStyle);
		}

		if (doNotInfoDisplay) {
			currentString = GLOBAL.infoDict [infoTitle];
			GUI.Box (new Rect (Screen.width / 4 - 20, Screen.height / 4 - 20, Screen.width / 2 + 40, Screen.height / 2 + 40), currentString, doNotEnterStyle);
		}

		if (jumpInfoDisplay) {
			GUI.Box (new Rect (Screen.width / 4, Screen.height / 4, Screen.width / 2, Screen.height / 2), "Your father's journal pages are scattered around the waterfall. Use the space bar to jump and find all the pages.", infoBoxStyle);
		}	
		
		if (capInfoDisplay) {
			GUI.Box (new Rect (Screen.width / 4, Screen.height / 4, Screen.width / 2, Screen.height / 2), "You have arrived in the capital.  It is now up to you to convince politicians in the parliament building to revise the forestry law so that local communities can participate in forest governance.  Go find Senator A to get started.", infoBoxStyle);
		}	
	}
	
	/// <summary>
	/// While a journal entry is open, the request is deferred through displayQuestOnExit instead of
	/// replacing the entry.
	/// </summary>
	virtual public void DisplayQuest ()
	{
		if (!journalDisplay) {
			currentQuestHeader = (String)GLOBAL.questHArray [GLOBAL.questNum];

			// The Maze prefixes the remaining names, and the waterfall the remaining page count:
			// with numPages 5 and totalPages 2 it reads "3 more page(s)".
			if (Application.loadedLevelName == "Maze" && remainingMaze.Length > 0) {
				currentQuestText = "You still need to find: " + string.Join (", ", remainingMaze)
					+ "\n\n" + GLOBAL.questArray [GLOBAL.questNum];
			} else if (Application.loadedLevelName == "waterfall" && GLOBAL.numPages - GLOBAL.totalPages > 0) {
				currentQuestHeader = "Find the journal pages";
				currentQuestText = "You still need to find " + (GLOBAL.numPages - GLOBAL.totalPages) +
					" more page(s).\n\n" + GLOBAL.questArray [GLOBAL.questNum];
			} else {
				currentQuestText = (String)GLOBAL.questArray [GLOBAL.questNum];
			}
			
			questDisplay = true;
			// TextManager gets the same flag so it can track the open quest box.
			if (tm)
				tm.questDisplay = true;
			canControl (false);
			journalDisplay = false;
		} else
			displayQuestOnExit = true;
	}

	/// <summary>
	/// Always opens at the first part of the entry and pauses the clock until the entry is closed.
	/// </summary>
	virtual public void DisplayJournal (int currentPage)
	{
		journalPart = 0;
		currentJournalPage = currentPage;

		// Only a page marked "n" gets the placeholder; any other value reads the entry's text from
		// tc.journalDict.
		if (GLOBAL.pagesObtained [currentPage] == "n")
			currentJournalText = "You have not found this entry yet.";			
		else
			currentJournalText = tc.journalDict [currentPage] [journalPart];

		journalDisplay = true;
		running = false;
		canControl (false);
		questDisplay = false;
	}

	virtual public void DisplayJournalUI ()
	{
		journalUI = true;
		running = false;
		canControl (false);
		questDisplay = false;
	}

	/// <summary>
	/// infoName is the key into GLOBAL.infoDict. The title "capital" is kept open by the first
	/// Space check and loads the capitol scene; Update itself uses "hFailure" and "sFailure".
	/// </summary>
	virtual public void DisplayInfo (string infoName)
	{
		infoTitle = infoName;
		infoDisplay = true;
		canControl (false);
		questDisplay = false;
	}

	/// <summary>
	/// Uses the same GLOBAL.infoDict text as DisplayInfo but draws it with doNotEnterStyle; Space
	/// closes it and unlocks movement.
	/// </summary>
	virtual public void DisplayNotEnterInfo (string infoName)
	{
		infoTitle = infoName;
		doNotInfoDisplay = true;
		canControl (false);
		questDisplay = false;
	}
	
	/// <summary>
	/// Applies to whichever movement component Start found: CharacterMotor in the waterfall scenes
	/// and PlayerMovement elsewhere. With no player it does nothing.
	/// </summary>
	virtual public void canControl (bool val)
	{
		if (movement)
			movement.canControl = val;
		if (wMovement)
			wMovement.canControl = val;
	}

	virtual public void GameOver ()
	{
		// Loads the end scene by name; nothing else is reset here.
		Application.LoadLevel ("gameEnd1");
	}
}
