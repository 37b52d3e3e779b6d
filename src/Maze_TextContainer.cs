using UnityEngine;

/// <summary>
/// Scene text for the forest maze: the five farmers, the completion talk that TextManager starts
/// as "QuestComplete", their portraits, and the journal entries of the waterfall container, of
/// which the maze hands out entry 0.
/// </summary>
[System.Serializable]
public class Maze_TextContainer : Waterfall_TextContainer {
	public Texture2D camiloImg;
	public Texture2D carlosImg;
	public Texture2D gabrielaImg;
	public Texture2D litaImg;
	public Texture2D manuelImg;
	
	public override void Start () {
		base.Start();
		
		// Keys must equal the farmers' object names and GUIController's remainingMaze.
		dialogueDict["Camilo"] = new string[] { "Your father? He passed here last night with his lantern, heading deeper into the forest.",
			"He said he had a camp near the old fig tree." };
		dialogueDict["Carlos"] = new string[] { "I only clear this land because the coffee prices fell. Your father listened to me when no one else would.",
			"His camp is further in. Follow the path past the stream." };
		dialogueDict["Gabriela"] = new string[] { "Dante's men came through here this morning, carrying ropes. I hid until they were gone.",
			"If you are looking for your father, hurry to his camp." };
		dialogueDict["Lita"] = new string[] { "Everyone races to take what is left before someone else does. Your father says there must be a better way." };
		dialogueDict["Manuel"] = new string[] { "Sorry, I can't hear you over the saw! Your father? Try his camp, past the big trees." };
		dialogueDict["QuestComplete"] = new string[] { "You reach your father's camp. The fire is cold and his things are scattered on the ground.",
			"He is gone. All that is left is a page torn from his research journal." };
		
		imgDict["Camilo"] = camiloImg;
		imgDict["Carlos"] = carlosImg;
		imgDict["Gabriela"] = gabrielaImg;
		imgDict["Lita"] = litaImg;
		imgDict["Manuel"] = manuelImg;
	}
}
