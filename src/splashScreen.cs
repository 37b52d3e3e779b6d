/*
 * Shows one full-screen image and loads nextScene when Space is pressed, except in the scene
 * "gameEnd2", where Space does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class splashScreen : MonoBehaviour
{
	private object GLOBAL;

	public string nextScene;

	public Texture2D img;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (Application.loadedLevelName != "gameEnd2" && Input.GetButtonDown("Space"))
		{
			Application.LoadLevel(nextScene);
		}
	}

	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), img);
	}
}
