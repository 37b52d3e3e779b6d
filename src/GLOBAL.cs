/*
 * Holds game-wide state that outlives level loads: the object marks itself DontDestroyOnLoad, and
 * the page list and quest number are static. Start fills lookup tables for speaker portraits,
 * alert texts, and quest headings and texts, and marks every journal page as not yet found. Other
 * scripts change progress through its methods. The methods that show something first look up the
 * current scene's GUIController and then pass the request on to it. Collecting the last page moves
 * the quest on by one.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityScript.Lang;

[System.Serializable]
public class GLOBAL : MonoBehaviour {
	//global variables
	
	public static Array pagesObtained = new Array();
	
	/// <summary>
	/// Static, so the count carries across scenes. Only AdvanceQuest raises it, and ResetVariables
	/// leaves it alone.
	/// </summary>
	public static int questNum;
	/// <summary>
	/// Number of journal pages. Start fills this many slots, and AddPage advances the quest once
	/// totalPages reaches it. The default can be overridden in the inspector.
	/// </summary>
	public int numPages = 9;
	public int totalPages;
	/// <summary>
	/// 0 and 1 are the values CutsceneManager tests to choose the boy or girl backgrounds.
	/// </summary>
	public int playerGender; 
	
	/// <summary>
	/// Raised by one on each AdvanceQuiz call and set back to 0 by ResetVariables.
	/// </summary>
	public int quizProg; 
	
	public bool inSenate;
	public bool inHouse;
	
	public GUIController GUIController;
	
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
	
	/// <summary>
	/// Keys are the exact speaker names that CutsceneManager pushes. CutsceneManager reads the
	/// texture with the indexer, so an unregistered name throws KeyNotFoundException.
	/// </summary>
	public Dictionary<string,Texture2D> NPCDict = new Dictionary<string,Texture2D>();
	public Texture2D priestImg;
	public Texture2D mayorImg;
	public Texture2D studentImg;
	public Texture2D coffeeImg;
	public Texture2D fishermanImg;
	public Texture2D artisanImg;
	public Texture2D policeImg;
	
	/// <summary>
	/// Alert texts keyed by short names, such as the blocked-door and failure messages.
	/// </summary>
	public Dictionary<string,string> infoDict = new Dictionary<string,string>();
	/// <summary>
	/// Quest texts. questHArray holds the heading at the same index, so the two arrays are pushed
	/// in pairs in the same order.
	/// </summary>
	public Array questArray = new Array();
	public Array questHArray = new Array();

	//MUTEEEEE
	public bool muted = false;


	public void Start () {
		// Keeps this object when a new level loads, so state set here survives into later scenes.
		DontDestroyOnLoad(gameObject);
		// Requires an object named GUIController in the scene where this first starts. Later
		// lookups go through FindGUI, which tolerates a missing one.
		GUIController = (GUIController)GameObject.Find("GUIController").GetComponent("GUIController");
		
		// Appends to the static list, so pageNum values 0 to numPages-1 address these slots. "n"
		// marks a page not yet found, and AddPage writes "y".
		for(int x = 0; x < numPages;x++) pagesObtained.push("n");
		
		//NPC images
		NPCDict["Priest"] = priestImg;
		NPCDict["Mayor"] = mayorImg;
		NPCDict["Student"] = studentImg;
		NPCDict["Coffee Farmer"] = coffeeImg;
		NPCDict["Fisherman"] = fishermanImg;
		NPCDict["Artisan"] = artisanImg;
		NPCDict["Police Officer"] = policeImg;
		
		//alert messages
		infoDict["waterfallExitBlocked"] = "You still have more pages of your father's journal to collect!";
		infoDict["capital"] = "If your village is going to protect its natural resources, you will need the support of national lawmakers. You must convince them to pass a new law that empowers local communities to take part in forest governance. The national legislature is in the capital, a day's drive from here.";
		infoDict["sFailure"] = "Dante has won over more support in the Senate than you.  Try again, paying careful attention to the pages you have collected.";
		infoDict["hFailure"] = "Dante has won over more support in the House of Representatives than you.  Try again, paying careful attention to the pages you have collected.";
		infoDict["senateBlocked1"] = "You are not ready to enter this building.  Talk to Senator A and come back.";
		infoDict["senateBlocked2"] = "Visit the other building to talk to more politicians.  You have already convinced the Senators.";
		infoDict["houseBlocked1"] = "You can't enter this building until you have talked to everyone in the building below.";
		infoDict["houseBlocked2"] = "You are not ready to enter this building.  Talk to Senator A and come back.";
		
		//quests
		questHArray.push("Find your mother");
		questArray.push("Your mother is waiting for you in the village. Seek her out.  Move with the arrow keys and press space to talk to nearby characters.");
		questHArray.push("Find the biologist");
		questArray.push("Your mother suggested that you find the biologist to help figure out what happened to your father and why the forest is being destroyed. He is somewhere in this area.");
		questHArray.push("Find your father in the forest");
		questArray.push("The biologist feels that ignorance and greed are driving the destruction of the forest, but you suspect it's more complex than that. Find your father to learn more. There are five farmers in the forest who may be able to help you find him.");
		questHArray.push("Return to the village");
		questArray.push("Your father has been kidnapped. Go tell the villagers what has happened.");
		questHArray.push("Go to the waterfall");
		questArray.push("The search party suggested that you might find clues about what happened to your dad. If you see more pages from his research journal, read them carefully.");
		questHArray.push("Find your father");
		questArray.push("The search party mentioned that there are caves around here.");
		questHArray.push("Return to the village and find the mayor");
		questArray.push("Your father said there is a shortcut to the east.");
		
		questHArray.push("Locate transportation");
		questArray.push("Travel to the capital with the mayor and the biologist. See if you can convince lawmakers to consider supporting the new model of community forest governance you have created.");
		questHArray.push("Find Senator A");
		questArray.push("Senator A is waiting for you somewhere in the capitol.");
		questHArray.push("Lobby for change");
		questArray.push("The key to influencing national laws is to meet with the right people.  Convince politicians in the parliament building to revise the forestry law so that local communities can participate in forest governance.  By meeting with lower-level politicians you will make personal connections that allow you to talk to more influential legislators.  But don't take too long - Dante is simultaneously lobbying against community forestry.");
		questHArray.push("Lobby for change");
		questArray.push("You still need to find: Senator G - Member, Natural Resources Committee, Senator C - Chair, Natural Resources Committee, Senator Z - Head of the National Justice Party, Senator X - President of the Senate.  Convince politicians in the parliament building to revise the forestry law so that local communities can participate in forest governance.");
		questHArray.push("Lobby for change");
		questArray.push("You still need to find: Senator C - Chair, Natural Resources Committee, Senator Z - Head of the National Justice Party, Senator X - President of the Senate.  Convince politicians in the parliament building to revise the forestry law so that local communities can participate in forest governance.");
		questHArray.push("Lobby for change");
		questArray.push("You still need to find: Senator Z - Head of the National Justice Party, Senator X - President of the Senate.  Convince politicians in the parliament building to revise the forestry law so that local communities can participate in forest governance.");
		questHArray.push("Lobby for change");
		questArray.push("You still need to find: Senator X - President of the Senate.  Convince politicians in the parliament building to revise the forestry law so that local communities can participate in forest governance.");
		
		questHArray.push("Continue lobbying for change");
		questArray.push("There is a great deal of clamor at the capital about the need for a change in forestry legislation, but more still needs to be done!  Continue convincing politicians in the parliament building to implement these reforms before Dante convinces them otherwise!");
		questHArray.push("You have succeeded!");
		questArray.push("The legislation has been passed! Congratulations!");
	}

	public void Update () {
	}
	
	/// <summary>
	/// Here, as in DisplayInfo and AddPage, the reference to GUIController is looked up again first
	/// because the earlier one can belong to a scene that has since been unloaded.
	/// </summary>
	public void AdvanceQuest() {
		questNum++;
		FindGUI();
		DisplayQuest();
	}
	
	/// <summary>
	/// Uses the stored GUIController as it is, without the lookup that AdvanceQuest performs first.
	/// </summary>
	public void DisplayQuest() {
		GUIController.DisplayQuest();
	}
	
	public void DisplayInfo(string infoTitle) {
		FindGUI();
		GUIController.DisplayInfo(infoTitle);
	}
	
	public void refreshGender(int gender) {
		playerGender = gender;
	}
	
	public int getGender() {
		return playerGender;
	}
	
	/// <summary>
	/// Flips the flag, so each call enters or leaves the state, and calls must come in pairs.
	/// </summary>
	public void SenateToggle() {
		if(inSenate) inSenate = false;
		else inSenate = true;
	}
	
	public void HouseToggle() {
		if(inHouse) inHouse = false;
		else inHouse = true;
	}
	
	public void AdvanceQuiz() {
		quizProg++;
	}
	
	/// <summary>
	/// pageNum must be a valid slot index. Every call counts, even for a page already marked, so
	/// with numPages 9 the ninth call advances the quest whichever pages were passed. Because the
	/// test is equality, later calls do not advance it again.
	/// </summary>
	public void AddPage(int pageNum) {
		pagesObtained[pageNum] = "y";
		totalPages++;
		
		Debug.Log("Total pages: " + totalPages);
		Debug.Log("Page num: " + pageNum);
		
		FindGUI();
		GUIController.DisplayJournal(pageNum);
		
		// Only the last of the numPages pages advances the quest.
		if(totalPages == numPages) { AdvanceQuest(); Debug.Log("advancing quest"); }
	}
	
	/// <summary>
	/// If the current scene has no GUIController, the previous reference stays in place.
	/// </summary>
	public void FindGUI() {
		GameObject guiObject = GameObject.Find("GUIController");
		if(guiObject)
			GUIController = (GUIController)guiObject.GetComponent("GUIController");
	}
	
	/// <summary>
	/// Clears only the lobbying progress and the building flags; the quest number, pages and gender
	/// are kept.
	/// </summary>
	public void ResetVariables() {
		quizProg = 0;
		inSenate = false;
		inHouse = false;
	}
}
