/*
 * Defines terrain fill modes and edge directions; direction None is pinned to 100.
 */
using UnityEngine;

public enum Ferr2DT_FillMode
{
	Closed,
	Skirt,
	None,
	InvertedClosed,
	
	FillOnlyClosed,
	FillOnlySkirt
}


public enum Ferr2DT_TerrainDirection
{
	Top,
	Left,
	Right,
	Bottom,
	None = 100
}
