/*
 * Lets the player choose between two characters, 0 and 1. On Space it passes the choice to
 * GLOBAL.refreshGender and then loads nextScene, and OnGUI draws the image for the current choice.
 */
using System;
using UnityEngine;

[Serializable]
public class spriteSelection : MonoBehaviour
{
	private GLOBAL GLOBAL;

	public string nextScene;

	public Texture2D textImg;

	public Texture2D img;

	public Texture2D boyimg;

	public Texture2D girlimg;

	public tk2dAnimatedSprite sprite;

	public int selection;

	public virtual void Start()
	{
		this.GLOBAL = (GLOBAL)GameObject.Find("GLOBAL").GetComponent("GLOBAL");
	}

	public virtual void Update()
	{
		// Space is handled before arrow input, so if both are pressed in one frame, refreshGender
		// receives the selection from before the arrow.
		if (Input.GetButtonDown("Space"))
		{
			this.GLOBAL.refreshGender(selection);
			Application.LoadLevel(nextScene);
		}
		// Returns early when none of the four arrows was pressed this frame. Otherwise, Right or
		// Up from 1 wraps to 0, Left or Down from 0 goes to 1, and the remaining case steps down
		// once, so the value toggles between 0 and 1.
		if (!(Input.GetButtonDown("Left") || Input.GetButtonDown("Right") || Input.GetButtonDown("Up") || Input.GetButtonDown("Down")))
		{
			return;
		}
		if (Input.GetButtonDown("Right") || Input.GetButtonDown("Up"))
		{
			if (selection == 1)
			{
				selection = 0;
			}
			else
			{
				selection++;
			}
		}
		else if ((Input.GetButtonDown("Left") || Input.GetButtonDown("Down")) && selection == 0)
		{
			selection = 1;
		}
		else
		{
			selection--;
		}
	}

	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), img);
		// Centred horizontally, a third of the screen wide, starting four-fifths down. At 800 by
		// 600 this gives x 400-133=267, y 480, width 266 and height 100 with integer division. The
		// same rectangle is drawn again after the character image.
		GUI.DrawTexture(new Rect(Screen.width / 2 - Screen.width / 6, Screen.height * 4 / 5, Screen.width / 3, Screen.height / 6), textImg);
		if (selection == 0)
		{
			GUI.DrawTexture(new Rect(23.5f, 174f, Screen.width / 2.275f, Screen.height / 1.4f), boyimg);
			GUI.DrawTexture(new Rect(Screen.width / 2 - Screen.width / 6, Screen.height * 4 / 5, Screen.width / 3, Screen.height / 6), textImg);
		}
		else if (selection == 1)
		{
			GUI.DrawTexture(new Rect(Screen.width / 1.78f, 148.5f, Screen.width / 2.98f, Screen.height / 1.525f), girlimg);
			GUI.DrawTexture(new Rect(Screen.width / 2 - Screen.width / 6, Screen.height * 4 / 5, Screen.width / 3, Screen.height / 6), textImg);
		}
	}

	public virtual void Main()
	{
		sprite = (tk2dAnimatedSprite)GetComponent(typeof(tk2dAnimatedSprite));
	}
}
