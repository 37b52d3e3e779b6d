/*
 * Defines four int-backed values, None = 0 through PermaLocked = 3.
 */
using System;
using UnityEngine;

[Serializable]
public enum MovementTransferOnJump : int
{
	None,
	InitTransfer,
	PermaTransfer,
	PermaLocked
}
