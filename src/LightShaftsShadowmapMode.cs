/*
 * Lists the two shadowmap modes, Dynamic with value 0 and Static with value 1.
 */
using UnityEngine;

public enum LightShaftsShadowmapMode
{
	Dynamic = 0,
	Static = 1,
}
