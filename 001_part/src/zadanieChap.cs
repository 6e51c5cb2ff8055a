/*
 * Shows how much more progress opens the next chapter, or hides selectMenuStar and shows a
 * coming-soon message once progress passes 120.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class zadanieChap : MonoBehaviour
{
	public virtual void Start()
	{
		int progress = PlayerPrefs.GetInt("progress");
		// progress / 20 is integer division, so the goal is the next multiple of 20 above
		// progress: 35 gives 40 (Collect 5), and 40 gives 60.
		int nextGoal = Mathf.CeilToInt(progress / 20) * 20 + 20;
		if (progress > 120)
		{
			GameObject.Find("selectMenuStar").active = false;
			((TextMesh)((Component)this).gameObject.GetComponent(typeof(TextMesh))).text = "More stages coming\nsoon! studio.example";
		}
		else
		{
			((TextMesh)((Component)this).gameObject.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Collect ", nextGoal - progress), "\nto open next chapter");
		}
	}

	public virtual void Main()
	{
	}
}
