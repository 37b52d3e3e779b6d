using System.Collections.Generic;
using UnityEngine;

public class TextContainer : MonoBehaviour {
	
	/// <summary>
	/// Subclasses fill these lookups. Each base instance starts with its own empty dictionaries.
	/// </summary>
	public Dictionary<string, string[]> dialogueDict = new Dictionary<string, string[]>();
	
	public Dictionary<string, string[]> quizDict = new Dictionary<string, string[]>();
	
	public Dictionary<string, string[]> quizResponseDict = new Dictionary<string, string[]>();
	
	public Dictionary<string, Texture2D> imgDict = new Dictionary<string, Texture2D>();
	
	public Dictionary<int, string[]> journalDict = new Dictionary<int, string[]>();
	
	public int currentDialogue = 1;
	
	/* IMPORTANT:
	 *
	 * This class is meant to be a master class. The contents of its functions will likely
	 * need to be overridden by subclasses to allow for quest-specific behavior. Be sure to
	 * define all of the necessary functions in the subclasses.
	 *
	 */
	 
	public virtual void Start() {
	}
	
	public virtual void Update() {
	}
	
	//QUEST 1 DIALOGUE
	
	public virtual void NextDialogue() {
	}
	
	//QUEST 2 DIALOGUE
	
	public virtual void senateDialogue() {
	}
	
	public virtual void houseDialogue() {
	}
}
