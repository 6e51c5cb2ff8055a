/*
 * Each frame, after all Update calls, sets this object's local x and y scale to the target's scale
 * plus an offset, divided by the target's scale; z is left unchanged.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class translater : MonoBehaviour
{
	public Transform target;

	public float xCount;

	public float yCount;

	public float zCount;

	public float yPos;

	public virtual void LateUpdate()
	{
		Vector3 localScale = transform.localScale;
		// Example: a target x scale of 2 and an xCount of 1 give (2 + 1) / 2 = 1.5.
		float newX = localScale.x = (target.localScale.x + xCount) / target.localScale.x;
		Vector3 appliedScale = transform.localScale = localScale;
		float newY = (target.localScale.y + yCount) / target.localScale.y;
		Vector3 localScale2 = transform.localScale;
		float appliedY = localScale2.y = newY;
		Vector3 appliedScale2 = transform.localScale = localScale2;
	}

	public virtual void Main()
	{
	}
}
