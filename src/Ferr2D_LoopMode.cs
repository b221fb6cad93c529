/*
 * Lists three loop modes, Stop, Loop and Next, numbered 0 to 2.
 */
using UnityEngine;

public enum Ferr2D_LoopMode
{
	Stop,
	Loop,
	Next
};
