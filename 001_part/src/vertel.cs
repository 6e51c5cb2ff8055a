/*
 * Spins the rigidbody about z toward rotSpeed and restarts the spin after collisions or a pause.
 * When restarted is false, Update starts restartVertel. While a contact is held or the game is
 * paused, Update stops that coroutine every frame and clears restarted, so a restart only takes
 * hold once both end. The coroutine picks a direction, waits 0.5 seconds, then smooth-damps the z
 * spin each frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class vertel : MonoBehaviour
{
	public float rotSpeed;

	public float leftRight;

	public bool randomiser;

	private Vector3 newVelocity;

	private bool restarted;

	public float smoothTime;

	private Vector3 randomRotVelocity;

	private int collisionCount;

	private float velocity;

	public vertel()
	{
		leftRight = 1;
		restarted = true;
		smoothTime = 0.3f;
	}

	public virtual void Update()
	{
		if (!restarted)
		{
			StartCoroutine("restartVertel", 1);
		}
		if (collisionCount > 0)
		{
			StopCoroutine("restartVertel");
			restarted = false;
		}
		if (pauseMenu.pause)
		{
			StopCoroutine("restartVertel");
			restarted = false;
		}
	}

	public virtual IEnumerator restartVertel()
	{
		restarted = true;
		if (randomiser)
		{
			// A value below 1 gives +1 and any other gives -1, an even split between the two
			// directions.
			leftRight = UnityEngine.Random.Range(0f, 2f);
			if (!(leftRight >= 1))
			{
				leftRight = 1;
			}
			else
			{
				leftRight = -1;
			}
		}
		yield return new WaitForSeconds(0.5f);
		// The z sign of this sum, after normalizing, sets the spin direction; with zero linear
		// velocity the axis is (0, 0, ±1).
		randomRotVelocity = ((Component)this).rigidbody.velocity + new Vector3(0, 0, 180 * leftRight);
		newVelocity = randomRotVelocity.normalized * rotSpeed;
		// Dividing the z spin by the axis z gives the signed speed along the chosen direction; the
		// loop ends once that is within 0.05 of rotSpeed, or on pause.
		while (!(((Component)this).rigidbody.angularVelocity.z / randomRotVelocity.normalized.z >= rotSpeed - 0.05f) && !pauseMenu.pause)
		{
			float t = ((Component)this).rigidbody.angularVelocity.z / randomRotVelocity.normalized.z;
			t = Mathf.SmoothDamp(t, rotSpeed, ref velocity, smoothTime);
			((Component)this).rigidbody.angularVelocity = randomRotVelocity.normalized * t;
			yield return null;
		}
	}

	public virtual void OnCollisionEnter()
	{
		// Each contact is counted, and entering one also requests a restart.
		collisionCount++;
		restarted = false;
	}

	public virtual void OnCollisionExit()
	{
		collisionCount--;
	}

	public virtual void Main()
	{
		StartCoroutine("restartVertel", 1);
	}
}
