/*
 * Sets this object's text to how much more saved progress is needed to open the next stage. Up to
 * progress 3 the goal is a fixed 4. From 4 to 120 the goal is the next even number above progress.
 * Above 120 it hides selectMenuStar and shows a coming-soon message.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class zadanie : MonoBehaviour
{
	public virtual void Start()
	{
		int progress = PlayerPrefs.GetInt("progress");
		// With a fixed goal of 4, progress 0 to 3 shows Collect 4, 3, 2, 1.
		if (progress == 0)
		{
			((TextMesh)((Component)this).gameObject.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Collect ", "4"), "\nto open next stage");
		}
		else if (progress == 1)
		{
			((TextMesh)((Component)this).gameObject.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Collect ", "3"), "\nto open next stage");
		}
		else if (progress == 2)
		{
			((TextMesh)((Component)this).gameObject.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Collect ", "2"), "\nto open next stage");
		}
		else if (progress == 3)
		{
			((TextMesh)((Component)this).gameObject.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Collect ", "1"), "\nto open next stage");
		}
		else if (progress > 120)
		{
			GameObject.Find("selectMenuStar").active = false;
			((TextMesh)((Component)this).gameObject.GetComponent(typeof(TextMesh))).text = "More stages coming\nsoon! studio.example";
		}
		else
		{
			// progress / 2 is integer division: 5 gives 2, then ceil(1.99) = 2 and 2 * 2 + 2 = 6,
			// so it shows Collect 1; 6 gives 3, then 3 * 2 + 2 = 8, so it shows Collect 2.
			int nextGoal = Mathf.CeilToInt(progress / 2 - 0.01f) * 2 + 2;
			((TextMesh)((Component)this).gameObject.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Collect ", nextGoal - progress), "\nto open next stage");
		}
	}

	public virtual void Main()
	{
	}
}
