/*
 * Shows the arrow at start only while the tutorial-complete flag is unset and saved progress is
 * below 3.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class tutorialArrow : MonoBehaviour
{
	public GameObject arrow;

	public virtual void Start()
	{
		if (PlayerPrefs.GetInt("tutorialComplite") == 0 && PlayerPrefs.GetInt("progress") < 3)
		{
			arrow.SetActiveRecursively(true);
		}
	}

	public virtual void Main()
	{
	}
}
