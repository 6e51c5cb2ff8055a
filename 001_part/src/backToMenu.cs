using UnityEngine;

//класс выхода в главное меню
public class backToMenu : MonoBehaviour {
	public GameObject stageText;
	public RaycastHit hit;
	
	/// <summary>
	/// Only a press that lands on stageText's own collider leaves for the menu scene; clicks
	/// elsewhere are ignored.
	/// </summary>
	public void Update () {
		//если нажали кнопку
		if(Input.GetMouseButtonDown(0) && stageText.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)){
			//загружаем менюшку
			Application.LoadLevel("menu");
		}
	}
}
