/*
 * Scene-switch button: a press on its collider shrinks it and plays the shared click sound when
 * sound is on, and any mouse release restores the scale saved in Start; a release over the
 * collider also loads the scene named in scene if isItScene is set.
 */
using UnityEngine;

//класс кнопки
public class button : MonoBehaviour {
	public RaycastHit hit;
	public string scene;
	public bool isItScene;
	private float scalex;
	private float scaley;
	public static GameObject clickSource;
	
	public virtual void Start(){
		//нынешний размер
		scalex=transform.localScale.x;
		scaley=transform.localScale.y;
		//объекты для музычки
		clickSource=GameObject.Find("clickSource");
	}
	//апдейт класс
	public virtual void Update () {
		
		// The reset runs even when the pointer is off the button, so a press dragged away still
		// restores the size.
		if(Input.GetMouseButtonUp(0)) //upped button
		{
			//сбрасываем размер
			var origX=scalex;
			var resetScaleX=transform.localScale;
				resetScaleX.x=origX;
			transform.localScale=resetScaleX;
			
			var origY=scaley;
			var resetScaleY=transform.localScale;
				resetScaleY.y=origY;
			transform.localScale=resetScaleY;
			//если грузим то грузим
			if(gameObject.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)&&isItScene){
				
				Application.LoadLevel(""+scene);
			}
		}
		
		if(!Input.GetMouseButtonDown(0)) //pushed button
			return;
		//если кликнули
		if(gameObject.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)){
			
			//ставим размер
			var pressedX=transform.localScale.x/110*100;
			// x/110*100 shrinks by about 9 percent, e.g. 1.1 becomes 1.0.
			var pressedScaleX=transform.localScale;
				pressedScaleX.x=pressedX;
			transform.localScale=pressedScaleX;
			
			var pressedY=transform.localScale.y/110*100;
			var pressedScaleY=transform.localScale;
				pressedScaleY.y=pressedY;
			transform.localScale=pressedScaleY;
			// Key value 0 means sound on.
			if(PlayerPrefs.GetInt("sound")==0) //playing sound if it needed
				clickSource.audio.Play();
		}
	}
}
