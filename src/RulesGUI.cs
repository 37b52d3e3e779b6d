/*
 * Runs a rule-voting screen in Unity's immediate-mode GUI, where the player sets two sliders per
 * question, submits them, and is scored against tables held in a Rules_TextContainer found in the
 * scene. Start looks up the GLOBAL, text container and music player objects, then ResetValues
 * loads the first question's texts. Each OnGUI pass turns the slider values into answer indices,
 * draws labels and approval bars, and on submit passes the indices to EvaluateAnswer, which sets
 * the approvals, the mayor's reply and ruleAccepted. Update then waits for the Space button to
 * move to the next question or, after the last one, to load the exit scene.
 */
using UnityEngine;

public class RulesGUI : MonoBehaviour {
	public AudioClip boo;
	private GLOBAL GLOBAL;
	public AudioClip applause;
	public float slider1Value = 0;
	public float slider2Value = 0;
	private string slider1Text;
	private string slider2Text;
	private string mayorText;
	private string subText1;
	public GUIStyle menuButtonStyle;
	public GUIStyle infoBoxStyle;
	private string subText2;
	private int approval1 = 0;
	private int approval2 = 0;
	private int approval3 = 0;
	
	private int approvalTotal = 0;
	
	/// <summary>
	/// Zero-based index into every per-question array of the text container; it only grows, one
	/// step per accepted rule, through AdvanceQuestion.
	/// </summary>
	private int currentQuestion = 0;
	
	/// <summary>
	/// Set by EvaluateAnswer once both sliders match the correct pair; while true the sliders are
	/// frozen, submit does nothing, and Space moves on.
	/// </summary>
	private bool ruleAccepted = false;
	/// <summary>
	/// Set together with ruleAccepted only when the accepted rule belongs to the last question, so
	/// the next Space loads the exit scene instead of advancing.
	/// </summary>
	private bool changeScene = false;
	
	private Rules_TextContainer tc;
	
	public GUIStyle questTextStyle;
	public GUIStyle questionStyle;
	public GUIStyle labelStyle;
	public GUIStyle sliderStyle1;
	public GUIStyle thumbStyle1;
	public GUIStyle sliderStyle2;
	public GUIStyle thumbStyle2;
	public GUIStyle submitStyle;
	public GUIStyle approvalStyle;
	public GUIStyle approvalThumbStyle;
	public GUIStyle approvalLabelStyle;
	public Texture2D submitImg;
	private bool showingHelp = false;
	/// <summary>
	/// Toggles the reset confirmation overlay; the Space key or the reset icon clears it again.
	/// </summary>
	private bool resetDisplay = false;
	private string helpString = "You must come to an agreement on a system of land regulations with your fellow villagers. Move the sliders to the desired position to change your proposal, and then hit 'Propose Rule' to put it to a vote.";
	public Texture2D helpImg;
	public Texture2D muteImg;
	public Texture2D volumeImg;
	public Texture2D journalImg;
	public Texture2D soundIconImg;
	public Texture2D resetIconImg;
	private MusicSingleton musicPlayer;
	
	public void Start () {
		// Start depends on objects named GLOBAL, TextContainer and MusicPlayer already existing in
		// the scene; the styles copied from GLOBAL replace whatever was set in the inspector.
		GLOBAL = (GLOBAL)GameObject.Find("GLOBAL").GetComponent("GLOBAL");
		
		menuButtonStyle = GLOBAL.menuButtonStyle;
		infoBoxStyle = GLOBAL.infoBoxStyle;
		tc = (Rules_TextContainer)GameObject.Find("TextContainer").GetComponent("Rules_TextContainer");
		
		musicPlayer = (MusicSingleton)GameObject.Find("MusicPlayer").GetComponent("MusicSingleton");
		
		// ResetValues reads tc's question arrays, so it has to run after tc is assigned.
		ResetValues();
	}
	
	public void Update () {
		// The same Space press also dismisses the help box and the reset overlay, whichever are
		// open.
		if(Input.GetButtonDown("Space")) {
			if(ruleAccepted) {
				if(changeScene) {
					// questNum is advanced once from 7 and twice from 6 before leaving, so either
					// value ends past 7.
					if(GLOBAL.questNum == 7) {
						GLOBAL.AdvanceQuest();
					} else if (GLOBAL.questNum == 6) {
						GLOBAL.AdvanceQuest();
						GLOBAL.AdvanceQuest();
					}
					Application.LoadLevel("rulesExit");
				} else {
					// Clearing ruleAccepted before AdvanceQuestion unlocks the sliders for the new
					// question.
					ruleAccepted = false;
					AdvanceQuestion();
				}
			}
			if(showingHelp) {
				showingHelp = false;
			}
			if(resetDisplay) {
				resetDisplay = false;
			}
		}
		
	}
	
	public void OnGUI () {
	    //This block is all about displaying the text.
	        
	        GUI.Box (new Rect (455, 28, 215, 115), mayorText, questionStyle);
	        GUI.Box (new Rect (65, 50, 290, 95), subText1, questionStyle);
	        GUI.Box (new Rect (65, 243, 290, 95), subText2, questionStyle);
	        
	    //Below are the sliders that control the gameplay
	        
	    //This if-block controls whether the sliders should be editable or not,
	    //accounting for whether the user has yet to answer the question, or has
	    //answered the question correctly and answer is just being displayed.
	    if(!ruleAccepted) {
	    	slider1Value = GUI.HorizontalSlider (new Rect (460, 160, 135, 50), slider1Value, 0, 98, sliderStyle1, thumbStyle1);
	    	slider2Value = GUI.HorizontalSlider (new Rect (460, 345, 135, 50), slider2Value, 0, 98, sliderStyle1, thumbStyle1);
	    } else {
	    	// While a rule is accepted the return value is discarded, so the sliders are drawn at
	    	// their last values but cannot be moved.
	    	GUI.HorizontalSlider (new Rect (460, 160, 135, 50), slider1Value, 0, 98, sliderStyle1, thumbStyle1);
	    	GUI.HorizontalSlider (new Rect (460, 345, 135, 50), slider2Value, 0, 98, sliderStyle1, thumbStyle1);
	    }
	    
	    //These two values correlate to each slider. They should automatically change with the positions
	    //of the sliders above.
	    int slider1Pos = (int)Mathf.Floor(slider1Value * tc.answer1LabelArray[currentQuestion].Length / 100f);
	    // Maps a slider value in 0–98 to an index into that question's label list. For example,
	    // with three labels a value of 33 gives floor(0.99) = 0, 34 gives 1, and 98 gives
	    // floor(2.94) = 2. Because the top of the range is 98, the product stays below the label
	    // count and the index stays in range.
	    int slider2Pos = (int)Mathf.Floor(slider2Value * tc.answer2LabelArray[currentQuestion].Length / 100f);
	    
	    //These grab the appropriate string out of the text container based on what the
	    //slider positions are.
	    slider1Text = tc.answer1LabelArray[currentQuestion][slider1Pos];
	    slider2Text = tc.answer2LabelArray[currentQuestion][slider2Pos];
	    //These are the actual labels that are drawn.
	    GUI.Label (new Rect (63, 155, (Screen.width)/2, 20), slider1Text, labelStyle);
	    GUI.Label (new Rect (63, 345, (Screen.width)/2, 20), slider2Text, labelStyle);
		
		//These are the sliders that display the approval of each group.
		GUI.HorizontalSlider(new Rect(0+150, Screen.height-85, 150, 25), this.approval1, 0, 100, approvalStyle, approvalThumbStyle);
		// The approval bars only display values; their return values are ignored, so the player
		// cannot drag them.
		GUI.HorizontalSlider(new Rect(0+150, Screen.height-40, 150, 25), this.approval2, 0, 100, approvalStyle, approvalThumbStyle);
		GUI.HorizontalSlider(new Rect(Screen.width-250, Screen.height-85, 150, 25), this.approval3, 0, 100, approvalStyle, approvalThumbStyle);
		GUI.HorizontalSlider(new Rect(Screen.width-250, Screen.height-40, 150, 25), this.approvalTotal, 0, 100, approvalStyle, approvalThumbStyle);
		
		//The rest of the labels below are what identify each approval slider above.
		GUI.Label(new Rect(0+50, Screen.height-125, 250, 30), "Audience Approval", approvalLabelStyle);
		GUI.Label(new Rect(0+50, Screen.height-85, 100, 30), "Subsistence Farmers", approvalLabelStyle);
		GUI.Label(new Rect(0+50, Screen.height-40, 100, 30), "Commercial Farmers", approvalLabelStyle);
		GUI.Label(new Rect(Screen.width-350, Screen.height-85, 100, 30), "Preservation Advocates", approvalLabelStyle);
		GUI.Label(new Rect(Screen.width-350, Screen.height-40, 100, 30), "Total Popular Support", approvalLabelStyle);
		
		//These are the labels that show the actual percentage next to the slider.
		GUI.Label(new Rect(300, Screen.height-85, 50, 25), approval1+"%", approvalLabelStyle);
		GUI.Label(new Rect(300, Screen.height-40, 50, 25), approval2+"%", approvalLabelStyle);
		GUI.Label(new Rect(Screen.width-100, Screen.height-85, 50, 25), approval3+"%", approvalLabelStyle);
		GUI.Label(new Rect(Screen.width-100, Screen.height-40, 50, 25), approvalTotal+"%", approvalLabelStyle);
		
		// The indices computed above in this same OnGUI pass are the ones submitted, so scoring
		// matches what the labels show.
		if(GUI.Button (new Rect (680, 360, 84, 75), submitImg, submitStyle)) {
			if(ruleAccepted == false) {
				EvaluateAnswer(slider1Pos, slider2Pos);	//Evaluate the user's answer.
			}
		}
		if(showingHelp == true) {
			GUI.Box(new Rect((Screen.width / 2) - 267, (Screen.height / 2) - 100, 535, 200), helpString, questTextStyle);
		}
		// The help and reset buttons flip their flags, so a second click closes the box just as
		// Space does.
		if(GUI.Button(new Rect(Screen.width - 32, 0, 32, 32), helpImg, menuButtonStyle)) {
			if(showingHelp == false) {
				showingHelp = true;
			} else if (showingHelp == true) {
				showingHelp = false;
			}
		}
		if(GUI.Button(new Rect(Screen.width - 74, 0, 32, 32), soundIconImg, menuButtonStyle)) {
			float volume = AudioListener.volume;
			// Sound is treated as on/off: any nonzero listener volume counts as on, and turning it
			// back on always sets full volume. The icon and GLOBAL.muted follow the new state.
			if(volume == 0) {
				AudioListener.volume = 1;
				soundIconImg = volumeImg;
				GLOBAL.muted = false;
			}
			else {
				AudioListener.volume = 0.0f;
				soundIconImg = muteImg;
				GLOBAL.muted = true;
			}
		}
		if(GUI.Button(new Rect(Screen.width - 116, 0, 32, 32), resetIconImg, menuButtonStyle)) {
			if(resetDisplay == false) {
				resetDisplay = true;
			} else if (resetDisplay == true) {
				resetDisplay = false;
			}
		}
		if(resetDisplay == true) {
			string resetInstructionString = "Resetting the game will undo any progress you've made so far. If you'd like to cancel, press the space bar. If you still want to reset and go back to level selection, press the button below.";
			GUI.Box(new Rect(Screen.width/4, Screen.height/4, Screen.width/2, Screen.height/2), resetInstructionString, infoBoxStyle);
			// Confirming the reset loads the level selection scene, tells the music player to
			// switch, and clears GLOBAL's progress.
			if(GUI.Button(new Rect((Screen.width / 2)-15, (Screen.height*0.75f)-60, 32, 32), resetIconImg, menuButtonStyle)) {
				Application.LoadLevel("levelSelect");
				musicPlayer.LevelSelection();
				GLOBAL.ResetVariables();
			}
		}
	}
	
	/// <summary>
	/// Scores a submitted pair of answer indices for currentQuestion. Each approval is the sum of
	/// one table entry per slider, and the feedback shown covers only one slider at a time, the
	/// first slider taking priority.
	/// </summary>
	public void EvaluateAnswer (int answer1, int answer2) {
		
		// For question 1 with both answers at index 3 this gives 37 + 47 = 84.
		approval1 = tc.approval1Vals[currentQuestion][0][answer1] + tc.approval1Vals[currentQuestion][1][answer2];
		approval2 = tc.approval2Vals[currentQuestion][0][answer1] + tc.approval2Vals[currentQuestion][1][answer2];
		approval3 = tc.approval3Vals[currentQuestion][0][answer1] + tc.approval3Vals[currentQuestion][1][answer2];
		
		// Integer division truncates. With the correct question-1 answers the approvals are 84, 50
		// and 67, so the total is 201 / 3 = 67.
		approvalTotal = ((approval1 + approval2 + approval3) / 3);
		
		Debug.Log(currentQuestion);
		Debug.Log(tc.mainQuestionArray.length);
		
		// Cleared first so the reply holds only this submission's feedback and never the question
		// text.
		mayorText = "";
		
		// If the first slider is off, only its complaint is shown, even when the second slider is
		// also off; the second slider's complaint appears only once the first is right.
		if(answer1 != tc.correctAnswerArray[currentQuestion][0]) {
			mayorText += tc.wrongAnswerArray[currentQuestion][0][answer1];
			GetComponent<AudioSource>().PlayOneShot(boo);
		}
		else if(answer2 != tc.correctAnswerArray[currentQuestion][1]) {
			mayorText += tc.wrongAnswerArray[currentQuestion][1][answer2];
			GetComponent<AudioSource>().PlayOneShot(boo);
		}
		
		// A rule is accepted only when both indices match, and the boo above is never played on
		// this path.
		if(answer1 == tc.correctAnswerArray[currentQuestion][0] && answer2 == tc.correctAnswerArray[currentQuestion][1]) {
			ruleAccepted = true;
			GetComponent<AudioSource>().PlayOneShot(applause);
			// mainQuestionArray holds five entries, so this is true only when currentQuestion is
			// 4.
			if(currentQuestion + 1 == tc.mainQuestionArray.length) {
				changeScene = true;
				mayorText = "Congratulations, everybody. Maybe now our forest has a chance. \n\n Press space to continue.";
			}
			else
				mayorText = "Your proposed rule has been accepted! \n\nPress space to continue.";
		}
	}
	
	/// <summary>
	/// Called only from Update after an accepted rule that was not the last; the increment must
	/// come before ResetValues so the new question's texts are loaded.
	/// </summary>
	public void AdvanceQuestion() {
		currentQuestion++;
		ResetValues();
	}
	
	/// <summary>
	/// Clears the approval bars and puts both sliders back at zero, which selects the first label
	/// in each list, and shows the current question's texts in place of the mayor's last reply.
	/// </summary>
	public void ResetValues() {
		approval1 = 0;
		approval2 = 0;
		approval3 = 0;
		approvalTotal = 0;
		mayorText = (string)tc.mainQuestionArray[currentQuestion];
		subText1 = (string)tc.question1Array[currentQuestion];
		subText2 = (string)tc.question2Array[currentQuestion];
		slider1Value = 0;
		slider2Value = 0;
	}
}
