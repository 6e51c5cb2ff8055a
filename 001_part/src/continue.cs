/*
 * Resume button: a mouse release over it hides the task and overlay plane, shows the pause button
 * again and re-enables body spawning.
 */
using UnityEngine;

public class @continue : MonoBehaviour {
	public RaycastHit hit;
	public GameObject zadanie;
	public GameObject plane;
	public GameObject pauseButton;
	
	public virtual void Update () {
		if(Input.GetMouseButtonUp(0)&&gameObject.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)){
			zadanie.SetActiveRecursively(false);
			bodyInstanser.input=true;
			pauseMenu.pause=false;
			pauseButton.SetActiveRecursively(true);
			plane.SetActiveRecursively(false);
		}
	}
}
