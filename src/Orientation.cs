/*
 * Defines two int-backed values, Horizontal = 0 and Vertical = 1, serializable by Unity.
 */
using System;
using UnityEngine;

[Serializable]
public enum Orientation : int
{
	Horizontal,
	Vertical
}
