/*
 * Runs a timed, one-shot tutorial sequence. Start waits one frame, then enables input, unpauses
 * and shows the pause button. Each Update checks five stages in order, and a bool guards each
 * stage so it fires only once. The first stage waits until a body exists. Each later stage waits
 * until timedelay seconds have passed since the previous stage stored savedtime. The sequence
 * swaps tip objects and text, saves the completion flag and finally loads chapter1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class tutorialScript : MonoBehaviour
{
	public GameObject tutorialTip1;

	public GameObject tutorialTip2;

	public GameObject tutorialTip3;

	public GameObject tutorialText;

	public GameObject pauseButton;

	public int timedelay;

	public int savedtime;

	public bool tip1;

	public bool tip2;

	public bool tip3;

	public bool tip4;

	public bool tip5;

	public GameObject tutorialBackgroung;

	public tutorialScript()
	{
		timedelay = 8;
	}

	public virtual IEnumerator Start()
	{
		// Deferring by one frame makes these assignments land after the Start calls of the first
		// frame.
		yield return null;
		bodyInstanser.input = true;
		pauseMenu.pause = false;
		pauseButton.SetActiveRecursively(true);
	}

	public virtual void Update()
	{
		if (bodyInstanser.count > 0 && tutorialTip1.active && !tip1)
		{
			tip1 = true;
			tutorialTip1.SetActiveRecursively(false);
			((TextMesh)tutorialText.GetComponent(typeof(TextMesh))).text = "Hold your finger on the screen until\n the shape will not get the right size";
			// This is truncated to whole seconds: at Time.time 12.7 it stores 12, so the next
			// stage fires once Time.time passes 20, about 7.3 seconds later.
			savedtime = (int)Time.time;
			// Input stays off through the tips until the fourth stage turns it back on.
			bodyInstanser.input = false;
		}
		// Each later stage needs tip 1 hidden, its own flag unset and more than timedelay seconds
		// since savedtime; each stage also resets savedtime, so the stages follow one another
		// about timedelay apart.
		if (!tutorialTip1.active && !tutorialTip2.active && !(Time.time <= savedtime + timedelay) && !tip2)
		{
			tip2 = true;
			((TextMesh)tutorialText.GetComponent(typeof(TextMesh))).text = "Use gyro to change\n gravity";
			tutorialTip2.SetActiveRecursively(true);
			savedtime = (int)Time.time;
		}
		if (!tutorialTip1.active && !tutorialTip3.active && !(Time.time <= savedtime + timedelay) && !tip3)
		{
			tip3 = true;
			tutorialTip2.SetActiveRecursively(false);
			((TextMesh)tutorialText.GetComponent(typeof(TextMesh))).text = "Your aim fill a certain percent\n of the area by shapes";
			tutorialTip3.SetActiveRecursively(true);
			savedtime = (int)Time.time;
		}
		if (!tutorialTip1.active && !(Time.time <= savedtime + timedelay) && !tip4)
		{
			tip4 = true;
			bodyInstanser.input = true;
			tutorialTip3.SetActiveRecursively(false);
			((TextMesh)tutorialText.GetComponent(typeof(TextMesh))).text = "Tutorial complete,\n good luck!";
			// Saving 1 here keeps tutorialArrow from showing its arrow on later starts.
			PlayerPrefs.SetInt("tutorialComplite", 1);
			savedtime = (int)Time.time;
		}
		if (!tutorialTip1.active && !(Time.time <= savedtime + timedelay) && !tip5)
		{
			tip5 = true;
			Application.LoadLevel("chapter1");
		}
	}

	public virtual void Main()
	{
	}
}
