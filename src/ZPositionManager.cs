using System;
using UnityEngine;

/// <summary>
/// Sorts this object against the player by moving it along z every frame, only in Town1, Maze and
/// capitol. In any other scene z is left alone.
/// </summary>
[Serializable]
public class ZPositionManager : MonoBehaviour
{
	private GameObject player;

	private Transform playerPosition;

	private float playerY;

	public Transform myPosition;

	public virtual void Start()
	{
		// Needs an object named "player" in the scene. Without it, Start throws and Update has no
		// position to read.
		player = GameObject.Find("player");
		playerPosition = (Transform)GameObject.Find("player").GetComponent("Transform");
		playerY = playerPosition.position.y;
	}

	public virtual void Update()
	{
		playerY = playerPosition.position.y;
		if (Application.loadedLevelName == "Town1")
		{
			// An object higher than the player is treated as further back and gets z 0.05. At or
			// below the player it gets z -2 in Town1 and -1 in Maze and capitol, which puts it
			// nearer a camera looking toward +z.
			if (!(myPosition.position.y <= playerY))
			{
				float num = 50f / 1000f;
				Vector3 position = myPosition.position;
				float num2 = (position.z = num);
				Vector3 vector = (myPosition.position = position);
			}
			else
			{
				float num3 = -2f;
				Vector3 position2 = myPosition.position;
				float num4 = (position2.z = num3);
				Vector3 vector2 = (myPosition.position = position2);
			}
		}
		if (Application.loadedLevelName == "Maze" || Application.loadedLevelName == "capitol")
		{
			if (!(myPosition.position.y <= playerY))
			{
				float num5 = 50f / 1000f;
				Vector3 position3 = myPosition.position;
				float num6 = (position3.z = num5);
				Vector3 vector3 = (myPosition.position = position3);
			}
			else
			{
				float num7 = -1f;
				Vector3 position4 = myPosition.position;
				float num8 = (position4.z = num7);
				Vector3 vector4 = (myPosition.position = position4);
			}
		}
	}
}
