/*
 * Plays a two-page closing text sequence. Start fills TextDict with the pages and shows the first
 * one. Each Space press in Update calls AdvanceCutscene, which moves to the next page, and once
 * the last page is showing the next press loads nextScene instead. OnGUI redraws whatever
 * currentText holds on every GUI pass.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class FinalCutsceneManager : MonoBehaviour
{
	private UnityScript.Lang.Array NPCDict;

	private UnityScript.Lang.Array TextDict;

	/// <summary>
	/// Starts at 0 by field default, so Start shows the first pushed string.
	/// </summary>
	private int currentIndex;

	private string currentNPC;

	private string currentText;

	private string nextScene;

	public object GUIController;

	public GUIStyle dialogueTextStyle;

	public GUITexture backgroundGUI;

	public Texture2D backgroundImg;

	public FinalCutsceneManager()
	{
		NPCDict = new UnityScript.Lang.Array();
		TextDict = new UnityScript.Lang.Array();
	}

	public virtual void Start()
	{
		TextDict.push("You did it! With your help, the community put in place new rules to ensure sustainable governance of the forests. Over the ensuing years, the forest recovered, wildlife returned, and the community thrived.");
		TextDict.push("With a solid governance structure in place, the community became an attractive site for new 'payment for environmental services' programs, in which the beneficiaries of forest conservation – such as local water users, tourist organizations, and companies looking to reduce carbon dioxide emissions – pay those landowners who conserve or expand their forests.");
		nextScene = "gameEnd2";
		// Reads index 0 only after the pushes; moving this above them would index an empty array.
		currentText = (string)TextDict[currentIndex];
	}

	public virtual void Update()
	{
		if (Input.GetButtonDown("Space"))
		{
			AdvanceCutscene();
		}
	}

	public virtual void AdvanceCutscene()
	{
		// With two pages, index 0 moves to 1 because 2 > 1; at index 1 the test 2 > 2 fails and
		// the next scene loads instead.
		if (TextDict.length > currentIndex + 1)
		{
			currentIndex++;
			currentText = (string)TextDict[currentIndex];
		}
		else
		{
			Application.LoadLevel(nextScene);
		}
	}

	public virtual void OnGUI()
	{
		// The label is full screen width and 200 pixels tall, shifted 25 pixels left, with its top
		// edge 235 pixels above the bottom of the screen.
		GUI.Label(new Rect(-25, Screen.height - 235, Screen.width, 200), currentText, dialogueTextStyle);
	}
}
