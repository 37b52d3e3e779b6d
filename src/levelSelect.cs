/*
 * Lets the player pick one of five starting points with the arrow buttons and loads it with Space.
 * Each frame, the current selection writes starting values into the shared GLOBAL object (quest
 * number, page flags and page count) and sets nextScene. OnGUI draws a fixed 800 by 600 background
 * and then the highlight image for the selected slot.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class levelSelect : MonoBehaviour
{
	public GLOBAL GLOBAL;

	public string nextScene;

	public Texture2D img;

	public Texture2D newImg;

	public Texture2D waterfallImg;

	public Texture2D marketImg;

	public Texture2D rulesImg;

	public Texture2D capitalImg;

	private int selection;

	public virtual void Start()
	{
		this.GLOBAL = (GLOBAL)GameObject.Find("GLOBAL").GetComponent("GLOBAL");
	}

	public virtual void Update()
	{
		// Checked before this frame's selection is applied, so Space loads the nextScene written
		// on the previous frame, or the Inspector value on the very first frame.
		if (Input.GetButtonDown("Space"))
		{
			Application.LoadLevel(nextScene);
		}
		if (Input.GetButtonDown("Left") || Input.GetButtonDown("Right"))
		{
			// Selection wraps around: Right from 4 goes to 0, and Left from 0 goes to 4.
			if (Input.GetButtonDown("Right"))
			{
				if (selection == 4)
				{
					selection = 0;
				}
				else
				{
					selection++;
				}
			}
			else if (selection == 0)
			{
				selection = 4;
			}
			else
			{
				selection--;
			}
		}
		// Slot 0 is the large upper image and slots 1 to 4 form the row below; Down from 0 goes to
		// slot 1, and Up from any lower slot returns to 0.
		if (Input.GetButtonDown("Down") && selection == 0)
		{
			selection = 1;
		}
		if (Input.GetButtonDown("Up") && selection != 0)
		{
			selection = 0;
		}
		int page = 0;
		if (selection == 0)
		{
			GLOBAL.questNum = 0;
			this.GLOBAL.totalPages = 0;
			page = 0;
			while (page < GLOBAL.pagesObtained.length)
			{
				// "n" marks a page as not obtained; slot 0 clears every page and sets the page
				// count to 0.
				GLOBAL.pagesObtained[page] = "n";
				page++;
			}
			nextScene = "intro1";
		}
		else if (selection == 1)
		{
			GLOBAL.questNum = 4;
			// Starts at 1 so page 0 is not cleared; page 0 is set to "y" just after, so one page
			// is obtained, matching a totalPages of 1.
			page = 1;
			while (page < GLOBAL.pagesObtained.length)
			{
				GLOBAL.pagesObtained[page] = "n";
				page++;
			}
			GLOBAL.pagesObtained[0] = "y";
			this.GLOBAL.totalPages = 1;
			nextScene = "enterWaterfall";
		}
		else if (selection == 2)
		{
			GLOBAL.questNum = 7;
			for (int i = 0; i < GLOBAL.pagesObtained.length; i++)
			{
				GLOBAL.pagesObtained[i] = "y";
			}
			// Slots 2, 3 and 4 all mark every page "y" and set totalPages to numPages; they differ
			// only in questNum (7, 7, 8) and the scene they load.
			this.GLOBAL.totalPages = GLOBAL.numPages;
			nextScene = "awareness";
		}
		else if (selection == 3)
		{
			GLOBAL.questNum = 7;
			page = 0;
			while (page < GLOBAL.pagesObtained.length)
			{
				GLOBAL.pagesObtained[page] = "y";
				page++;
			}
			this.GLOBAL.totalPages = GLOBAL.numPages;
			nextScene = "rules";
		}
		else if (selection == 4)
		{
			GLOBAL.questNum = 8;
			for (int j = 0; j < GLOBAL.pagesObtained.length; j++)
			{
				GLOBAL.pagesObtained[j] = "y";
			}
			this.GLOBAL.totalPages = GLOBAL.numPages;
			nextScene = "capitol";
		}
	}

	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(0, 0, 800, 600), img);
		switch (selection)
		{
		case 0:
			GUI.DrawTexture(new Rect(101, 27, 617, 290), newImg);
			break;
		case 1:
			GUI.DrawTexture(new Rect(101, 336, 140, 140), waterfallImg);
			break;
		case 2:
			GUI.DrawTexture(new Rect(260, 336, 140, 140), marketImg);
			break;
		case 3:
			GUI.DrawTexture(new Rect(419, 336, 140, 140), rulesImg);
			break;
		case 4:
			GUI.DrawTexture(new Rect(578, 336, 140, 140), capitalImg);
			break;
		}
	}
}
