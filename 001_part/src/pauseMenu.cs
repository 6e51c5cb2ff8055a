using UnityEngine;

//кнопка паузы, обратное к continue
public class pauseMenu : MonoBehaviour {
	public static bool pause;
	public RaycastHit hit;
	public GameObject zadanie;
	public GameObject plane;
	
	public virtual void Update () {
		// Pauses play: shows the task and overlay, locks input and hides this button.
		if(Input.GetMouseButtonUp(0)&&gameObject.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)){
			pause=true;
			bodyInstanser.input=false;
			zadanie.SetActiveRecursively(true);
			plane.SetActiveRecursively(true);
			gameObject.SetActiveRecursively(false);
		}
	}
}
