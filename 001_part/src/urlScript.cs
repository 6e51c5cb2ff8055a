/*
 * Makes an object behave like a pressable button. Pressing the mouse over its collider shrinks its
 * x and y scale to 100/110 of the current values and plays a click sound. Releasing the mouse
 * anywhere restores the scale saved at Start. If the release is over the collider and isItUrl is
 * set, it also opens url. The release is handled before the press check inside Update.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class urlScript : MonoBehaviour
{
	public RaycastHit hit;

	public string url;

	public bool isItUrl;

	[NonSerialized]
	public static GameObject clickSource;

	private float scalex;

	private float scaley;

	public virtual void Start()
	{
		scalex = transform.localScale.x;
		scaley = transform.localScale.y;
		// clickSource is static, so all instances share one reference, and whichever Start runs
		// last sets it.
		clickSource = GameObject.Find("clickSource");
	}

	public virtual void Update()
	{
		if (Input.GetMouseButtonUp(0))
		{
			// The restore runs on every release, even when the pointer has left this collider, so
			// a press dragged away still resets the scale.
			float originalX = scalex;
			Vector3 localScale = transform.localScale;
			float appliedX = localScale.x = originalX;
			Vector3 appliedScale = transform.localScale = localScale;
			float originalY = scaley;
			Vector3 localScale2 = transform.localScale;
			float appliedY = localScale2.y = originalY;
			Vector3 appliedScale2 = transform.localScale = localScale2;
			if (((Component)this).gameObject.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, float.PositiveInfinity) && isItUrl)
			{
				Application.OpenURL(url);
			}
		}
		if (!Input.GetMouseButtonDown(0))
		{
			return;
		}
		if (((Component)this).gameObject.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, float.PositiveInfinity))
		{
			// Example: a scale of 1.1 becomes 1.1 / 110 * 100 = 1.0.
			float pressedX = transform.localScale.x / 110 * 100;
			Vector3 localScale = transform.localScale;
			float appliedX = localScale.x = pressedX;
			Vector3 appliedScale = transform.localScale = localScale;
			float pressedY = transform.localScale.y / 110 * 100;
			Vector3 localScale2 = transform.localScale;
			float appliedY = localScale2.y = pressedY;
			Vector3 appliedScale2 = transform.localScale = localScale2;
			// The click plays only when the sound setting is 0 (on), starting 0.96 seconds into the
			// clip.
			if (PlayerPrefs.GetInt("sound") == 0)
			{
				clickSource.audio.time = 0.96f;
				clickSource.audio.Play();
			}
		}
	}

	public virtual void Main()
	{
	}
}
