/*
 * Declares a one-method contract for objects that can rebuild their path.
 */
using UnityEngine;


public interface Ferr2D_IPath
{
	void RecreatePath();
}
