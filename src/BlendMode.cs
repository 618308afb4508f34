/*
 * Six blend modes, numbered zero to five in declaration order.
 */
using UnityEngine;

public enum BlendMode
{
	Copy = 0,
	Multiply = 1,
	MultiplyDouble = 2,
	Add = 3,
	AddSmoooth = 4,
	Blend = 5,
}
