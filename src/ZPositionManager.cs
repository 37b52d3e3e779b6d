/*
 * Each frame, moves this object to one of two z values depending on whether it sits higher or
 * lower than the object named "player", which layers it against the player. Only the scenes
 * "Town1", "Maze" and "capitol" are handled.
 */
using System;
using UnityEngine;

[Serializable]
public class ZPositionManager : MonoBehaviour
{
	private GameObject player;

	private Transform playerPosition;

	private float playerY;

	public Transform myPosition;

	public virtual void Start()
	{
		player = GameObject.Find("player");
		// Looks up the same name a second time; if no "player" object exists, Find gives null and
		// the GetComponent call throws.
		playerPosition = (Transform)GameObject.Find("player").GetComponent("Transform");
		playerY = playerPosition.position.y;
	}

	public virtual void Update()
	{
		playerY = playerPosition.position.y;
		if (Application.loadedLevelName == "Town1")
		{
			// Example: at y 3 with the player at y 1, z becomes 0.05; at y 0 it becomes -2 in
			// Town1, or -1 in Maze and capitol.
			if (myPosition.position.y > playerY)
			{
				Vector3 position = myPosition.position;
				position.z = 0.05f;
				myPosition.position = position;
			}
			else
			{
				Vector3 position = myPosition.position;
				position.z = -2f;
				myPosition.position = position;
			}
		}
		// In any other scene, z is left unchanged.
		if (Application.loadedLevelName == "Maze" || Application.loadedLevelName == "capitol")
		{
			if (myPosition.position.y > playerY)
			{
				Vector3 position = myPosition.position;
				position.z = 0.05f;
				myPosition.position = position;
			}
			else
			{
				Vector3 position = myPosition.position;
				position.z = -1f;
				myPosition.position = position;
			}
		}
	}
}
