/*
 * Main waits one frame, and then decides whether this zone becomes a body or a cross marker. If
 * any trigger entered by then, it spawns crest at this spot, lowers the shared body count and
 * destroys itself. Otherwise it spawns obj as bodyInstanser.freshBody, flags the icon change,
 * activates the body's children and destroys itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class verificationZone : MonoBehaviour
{
	public Transform obj;

	public Transform crest;

	[NonSerialized]
	public static Material instMat;

	private bool dest;

	public virtual void OnTriggerEnter(Collider other)
	{
		dest = true;
	}

	public virtual IEnumerator Main()
	{
		yield return null;
		// dest is true if any collider entered the trigger during the wait, whatever that other
		// object is.
		if (dest)
		{
			// The marker keeps this object's x and y, but its z is fixed at -11.
			Transform warning = (Transform)UnityEngine.Object.Instantiate(crest, new Vector3(((Component)this).transform.position.x, ((Component)this).transform.position.y, -11), ((Component)this).transform.rotation);
			bodyInstanser.count--;
			((Component)this).gameObject.active = false;
			((Component)warning).active = true;
			Debug.Log("DEST TRUE");
			UnityEngine.Object.Destroy(((Component)this).gameObject);
			yield return null;
		}
		else
		{
			// The spawn uses localPosition and localRotation, which equal the world values only
			// when this zone has no parent.
			bodyInstanser.freshBody = (Transform)UnityEngine.Object.Instantiate(obj, ((Component)this).transform.localPosition, ((Component)this).transform.localRotation);
			bodyInstanser.changeIcon = true;
			((Component)this).gameObject.active = false;
			((Component)bodyInstanser.freshBody).active = true;
			// Enumerating a Transform visits its direct children only, so deeper descendants are
			// not switched on here.
			IEnumerator enumerator = global::UnityScript.Lang.UnityRuntimeServices.GetEnumerator(bodyInstanser.freshBody);
			while (enumerator.MoveNext())
			{
				object current = enumerator.Current;
				if (!(current is Transform))
				{
					current = RuntimeServices.Coerce(current, typeof(Transform));
				}
				Transform child = (Transform)current;
				((Component)child).gameObject.SetActive(true);
				global::UnityScript.Lang.UnityRuntimeServices.Update(enumerator, child);
			}
			UnityEngine.Object.Destroy(((Component)this).gameObject);
			yield return null;
		}
	}
}
