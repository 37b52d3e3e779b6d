/*
 * Runs one dialogue cutscene. On Start it picks a background from the loaded level and the player
 * gender, fills two parallel lists of speaker names and lines for the chosen cutscene number, and
 * shows the first entry. Each press of the Space button moves to the next entry, and past the last
 * entry it loads the level stored in nextScene. OnGUI draws the current line, speaker name and
 * portrait every frame. It relies on the persistent GLOBAL object for text styles, gender and
 * portrait textures, and cutscene 1 also moves the quest on through it.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class CutsceneManager : MonoBehaviour {
	/// <summary>
	/// Set in the inspector, but Start may change it: in town3 a value of 0 becomes 3 before the
	/// dialogue is chosen.
	/// </summary>
	public int cutscene;
	/// <summary>
	/// Speaker name for each dialogue entry. Index i here matches index i of TextDict, and the
	/// length of this list decides when the cutscene ends.
	/// </summary>
	private Array NPCDict = new Array();
	private Array TextDict = new Array();
	 
	/// <summary>
	/// Position in both lists of the entry shown now. It starts at the first entry and only ever
	/// goes up.
	/// </summary>
	private int currentIndex = 0;
	private string currentNPC;
	private string currentText;
	/// <summary>
	/// Level loaded after the last entry. It is set by whichever branch filled the lists.
	/// </summary>
	private string nextScene;
	
	/// <summary>
	/// Portrait looked up from GLOBAL by the current speaker name. It is refreshed together with
	/// currentNPC.
	/// </summary>
	private Texture2D speakerTex;
	
	private GLOBAL GLOBAL;
	public object GUIController;
	
	public GUIStyle dialogueHeaderStyle;
	public GUIStyle dialogueTextStyle;
		
	public GUITexture backgroundGUI; 
	
	public Texture2D boyBG1;
	public Texture2D girlBG1;
	public Texture2D boyBG2;
	public Texture2D girlBG2;

	public void Start () {

		// This needs a scene object named GLOBAL, which keeps itself across level loads. Its
		// dictionaries are filled in its own Start, which must already have run before the lookups
		// at the end of this method.
		GLOBAL = (GLOBAL)GameObject.Find("GLOBAL").GetComponent("GLOBAL");
		dialogueTextStyle = GLOBAL.dialogueTextStyle;
		dialogueHeaderStyle = GLOBAL.dialogueHeaderStyle;
		
		// The background depends on level and gender: gender 0 gets the boy images and gender 1
		// the girl images. For any other level or gender value, the texture set in the scene
		// stays. town3 reuses the first pair of images.
		if(Application.loadedLevelName=="searchParty1" && GLOBAL.playerGender == 0) backgroundGUI.texture = boyBG1;
		else if(Application.loadedLevelName=="searchParty1" && GLOBAL.playerGender == 1) backgroundGUI.texture = girlBG1;
		else if(Application.loadedLevelName=="searchParty2" && GLOBAL.playerGender == 0) backgroundGUI.texture = boyBG2;
		else if(Application.loadedLevelName=="searchParty2" && GLOBAL.playerGender == 1) backgroundGUI.texture = girlBG2;

		else if(Application.loadedLevelName=="town3" && GLOBAL.playerGender == 0)
		{
			// Maps the default 0 to 3 in town3, so the police scene plays there unless a nonzero
			// number was set.
			if(cutscene==0) cutscene =3;
			backgroundGUI.texture = boyBG1;
		}
		else if(Application.loadedLevelName=="town3" && GLOBAL.playerGender == 1)
		{
			if(cutscene==0) cutscene =3;
			backgroundGUI.texture = girlBG1;
		}
		
		// Branches 0 to 2 are skipped in town3, where every number except 4 falls through to the
		// police scene. For example, town3 with cutscene 2 plays cutscene 3 and then loads town3.
		// Each branch pushes as many names as lines, which AdvanceCutscene depends on because it
		// checks only the length of NPCDict.
		if(cutscene == 0 && Application.loadedLevelName != "town3") {
			//DICTIONARY
			NPCDict.push("NPC1");
			NPCDict.push("NPC1");
			NPCDict.push("NPC2");
			NPCDict.push("NPC2");
			NPCDict.push("NPC1");
			
			//DIALOGUE
			TextDict.push("I sure hope we catch that villain....");
			TextDict.push("He's been causing a lot of trouble around here lately.");
			TextDict.push("Agreed. The situation's only been getting worse.");
			TextDict.push("We need a hero, and fast!");
			TextDict.push("A hero? Do you think this is some kind of game!?");
			
			nextScene = "none";
			
		} else if(cutscene == 1 && Application.loadedLevelName != "town3") {
			//DICTIONARY
			NPCDict.push("Priest");
			NPCDict.push("Mayor");
			NPCDict.push("Student");
			NPCDict.push("Coffee Farmer");
			NPCDict.push("Fisherman");
			NPCDict.push("Fisherman");
			NPCDict.push("Fisherman");
						
			//DIALOGUE
			TextDict.push("As soon as we heard that your father is missing we organized a search party.");
			TextDict.push("This sounds like Dante’s dirty work.  He and his men will stop at nothing in their effort to control these forests.");
			TextDict.push("I don’t mean to alarm you, but I learned in class that in countries like ours where the laws are poorly enforced, people fighting for sustainability are sometimes harassed and even subjected to violence by those who profit from destroying the environment.");
			TextDict.push("We need to find your father right away.  I’ll put together a team of farmers to search in the forest.");
			TextDict.push("I’ll search for clues along the river.  Dante’s men transport their wood there and have many hideouts.  You should check out the waterfall.");
			TextDict.push("There are caves at the top where rebel forces used to hide during the war against the dictators.");
			TextDict.push("If you find more pages from his research journal like the one you have, read them carefully - they may provide useful clues.  Take the path behind your parents' house.");
			// The quest moves on as soon as this cutscene starts, before any line has been read.
			GLOBAL.AdvanceQuest();
			nextScene = "enterWaterfall";
			
		} else if(cutscene == 2  && Application.loadedLevelName != "town3") {
			
			//DICTIONARY
			NPCDict.push("Fisherman");
			NPCDict.push("Coffee Farmer");
			NPCDict.push("Coffee Farmer");
			NPCDict.push("Mayor");
			NPCDict.push("Mayor");
			NPCDict.push("Mayor");
			NPCDict.push("Mayor");
			NPCDict.push("Mayor");
			NPCDict.push("Mayor");
			NPCDict.push("Priest");
			NPCDict.push("Priest");
			NPCDict.push("Coffee Farmer");
			NPCDict.push("Coffee Farmer");
			NPCDict.push("Coffee Farmer");
			NPCDict.push("Student");
			NPCDict.push("Fisherman");
			NPCDict.push("Fisherman");
			NPCDict.push("Fisherman");
			NPCDict.push("Artisan");
			NPCDict.push("Artisan");
			NPCDict.push("Mayor");
			NPCDict.push("Priest");
			NPCDict.push("Priest");
						
			//DIALOGUE
			TextDict.push("We are shocked to hear what Dante’s men did to your father.  This time he has gone to far.  We need to run Dante and his gang of thugs out of town!");
			TextDict.push("Hold on everyone.  We need to be smart about this.  First of all, we need to put in place new rules to govern the use of our forests.");
			TextDict.push("Otherwise, even if we have Dante arrested, what’s to prevent some other powerful people from coming here and doing the same thing in the future?");
			TextDict.push("I am glad to hear your father is safe.  That man Dante is a scoundrel.");
			TextDict.push("He has tried to influence me with threats and bribes, but he knows that I have political connections in the capital, and wouldn't dare move against me.");
			TextDict.push("It is true that we need some new arrangement to better manage our use of the land.");
			TextDict.push("I could convene a town meeting for this purpose.  But please understand: I serve at the will of the people.");
			TextDict.push("The demand for conservation must come from the community.  We must help people understand that we don’t have to live this way.");
			TextDict.push("But I worry that people are now so dispirited, they won’t come together for much of anything.");
			TextDict.push("We must not forget that this community banded together to oppose the dictators during the dark years.  We can do it again!");
			TextDict.push("If you want to get people's attention, remember: people listen to others in their peer group, who share their background and concerns.  That is how you build trust.");
			TextDict.push("I could speak with other farmers.  We belong to the union and have strong bonds.  I will talk with them about new ways to expand business opportunities without clearing the forest.");
			TextDict.push("Your father and I have been talking about this.");
			TextDict.push("The possibilities include reaching new markets for shade-grown coffee, selling carbon credits to foreign investors, and charging our local water company for planting tree crops alongside the river, which prevents soil runoff.");
			TextDict.push("I’ll spread the word among the students.  Young people around here care a great deal about sustainability.  We can also have an influence within our families, sharing insights with parents and grandparents.");
			TextDict.push("I will speak with the fishermen.  We have been concerned about declining fish catches in the river.  Your father and I often talk about this problem late into the night.");
			TextDict.push("I now realize this is due in part to destruction of the forest.  When the trees are cut down, there are no root systems to hold together the soil, which then flows into the river.");
			TextDict.push("The cloudy water reduces sunlight, and this means less oxygen for the fish.");
			TextDict.push("I will speak with the other craftspeople.  The artisans are natural allies for conservation because we need sustainable wood supplies.");
			TextDict.push("We also want to be sure that any new rules serve the interests of the local community rather than foreign corporations.");
			TextDict.push("Come on, everyone.  We know what we need to do.  Let’s start by spreading the word in the town market.");
			TextDict.push("If you want to get people's attention, remember: people listen to others in their peer group, who share their background and concerns.");
			TextDict.push("In our community, that means that farmers can reach out to other farmers, hunters to other hunters, and so forth.");
			
			nextScene = "enterAwareness";
			
		} else if(cutscene == 3 || (Application.loadedLevelName=="town3" && cutscene != 4)) {
		
			//DICTIONARY
			NPCDict.push("Police Officer");
			NPCDict.push("Police Officer");
			NPCDict.push("Police Officer");
			NPCDict.push("Police Officer");
			NPCDict.push("Police Officer");
			NPCDict.push("Police Officer");
			NPCDict.push("Police Officer");
			NPCDict.push("Mayor");
			NPCDict.push("Mayor");
			NPCDict.push("Mayor");
						
			//DIALOGUE
			TextDict.push("Police! Hold it right there! What do you think you're doing here? You cannot just give yourselves new powers, completely ignoring national laws.");
			TextDict.push("Yes, I realize that the existing national laws are not enforced.  Did Dante put us up to this, you ask? Where did you get that idea? Why that's just, um...");
			TextDict.push("Okay, look - we're just following orders here.  My captain told me to make this a priority.  Besides, it's true: you aren't authorized to do this under the current law.");
			TextDict.push("Listen...  I know your parents, we grew up together.  And...  Between you and me, if you want to beat this guy, you'll need to match his political influence in the capital.");
			TextDict.push("Don't ask me how, I'm just a police officer.  But I can tell you this: right now, it's easy for Dante to do whatever he wishes because the existing rules are so weak.");
			TextDict.push("If you did have a new national law, and if it was clear and enforceable and respected by the community...  and if Dante broke that law... ");
			TextDict.push("Well, let's just say it would make my job a lot easier.  I could arrest him.");
			
			TextDict.push("He’s right.  We must travel to the capital.");
			TextDict.push("Lawmakers are already debating whether to revise the national forestry law.  We need to convince them to include rules that empower communities to manage forests sustainably.");
			TextDict.push("We must go back to the village and prepare to leave for the capital!");
			
			nextScene = "town3";

		} else if(cutscene == 4) {
			
			//DICTIONARY
			NPCDict.push("Priest");
			NPCDict.push("Priest");
			NPCDict.push("Mayor");
						
			//DIALOGUE
			TextDict.push("Are you all packed and ready to depart? I've put gas in the jeep for you already.");
			TextDict.push("There is nothing more important than your mission in the capital. Our village is depending on you. Good luck.");
			TextDict.push("I will accompany you - I have friends in the legislature.  Your father is too weak to travel, but the biologist John Jeffers will join us.");
			
			nextScene = "drive1";
			
		}
		
		// Shows the first entry right away, so OnGUI has text before the first key press. The
		// speaker name must be a key registered in GLOBAL.Start, or the Dictionary indexer throws.
		currentNPC = NPCDict[currentIndex] as string;
		currentText = TextDict[currentIndex] as string;
		
		speakerTex = GLOBAL.NPCDict[currentNPC];
	
	}

	public void Update () {
		// Needs an input button named Space in the project's input settings. GetButtonDown fires
		// once per press, so holding the key advances only one entry.
		if(Input.GetButtonDown("Space")) AdvanceCutscene();
	}
	
	public void AdvanceCutscene() {
		// Moves on only while another entry exists; otherwise it loads nextScene. Take cutscene 4,
		// which has three entries: the first two presses take the index from 0 to 1 and from 1 to
		// 2. On the third press 3 > 3 is false, so drive1 loads.
		if(NPCDict.length > currentIndex + 1) {
			currentIndex++;
			currentNPC = NPCDict[currentIndex] as string;
			currentText = TextDict[currentIndex] as string;
			speakerTex = GLOBAL.NPCDict[currentNPC];
		} else Application.LoadLevel(nextScene);
	}
	
	public void OnGUI() {
		// The box and the label share one 200-pixel strip along the bottom, so the speaker name
		// sits over the line text, positioned by the header style. The portrait's rect ends at the
		// bottom of the screen. On a 1080-pixel screen, for example, the portrait covers 630 to
		// 1080 while the box covers 880 to 1080; the portrait is drawn last, so it lies on top of
		// the box.
		GUI.Box(new Rect(0, Screen.height-200, Screen.width, 200), currentText, dialogueTextStyle);
		GUI.Label(new Rect(0, Screen.height-200, Screen.width, 200),currentNPC, dialogueHeaderStyle);
		GUI.DrawTexture(new Rect(0, Screen.height-450,326,450),speakerTex);
	}
	
}
