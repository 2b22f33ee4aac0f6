/*
 * Tile flags for flipping and 90-degree rotation, kept in bits 24 to 26.
 */
using UnityEngine;

[System.Flags]
public enum tk2dTileFlags : int
{
    None		= 0,

	FlipX		= 1 << 24,
	FlipY		= 1 << 25,
	Rot90		= 1 << 26,
}
