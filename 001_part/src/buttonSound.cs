/*
 * Sound toggle button: Start reads PlayerPrefs "sound" (1 off, otherwise on), shows the matching
 * half of its texture and starts the music object if sound is on. A press on its collider flips
 * the setting through sound(), shrinks the button and plays the click if sound is now on; any
 * mouse release restores the scale saved in Start.
 */
using UnityEngine;

public class buttonSound : MonoBehaviour {
	
public RaycastHit hit;
	private float scalex;
	private float scaley;
	private GameObject musicBox;
	public static GameObject clickSource;
	
	//инициализируем
	public virtual void Start(){
		scalex=transform.localScale.x;
		scaley=transform.localScale.y;
		//находим музычку
		musicBox=GameObject.Find("musicBox(Clone)");
		clickSource=GameObject.Find("clickSource");
		//включаем или выключаем ее
		if(PlayerPrefs.GetInt("sound")==1){
			Debug.Log("entro NO AUDIO");
			gameObject.renderer.material.mainTextureOffset=new Vector2(0.5f,0);
		}
		else{
			Debug.Log("entro PONE ENABLED");
			gameObject.renderer.material.mainTextureOffset=new Vector2(0,0);
			musicBox.audio.enabled=true;
			musicBox.audio.Play();
		}
	}
	public virtual void Update(){

		if(Input.GetMouseButtonUp(0)) //upped button
		{
		 	var origX=scalex;
		 	var resetScaleX=transform.localScale;
			resetScaleX.x=origX;
			transform.localScale=resetScaleX;
			
			var origY=scaley;
			var resetScaleY=transform.localScale;
			resetScaleY.y=origY;
			transform.localScale=resetScaleY;
		}
		//если кликнули
		if(!Input.GetMouseButtonDown(0)) //pushed button
			return;
		if(gameObject.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)){
			// Toggling first means the click below plays only when this press turned sound on.
			sound();
			var pressedX=transform.localScale.x/110*100;
			var pressedScaleX=transform.localScale;
			pressedScaleX.x=pressedX;
			transform.localScale=pressedScaleX;
			
			var pressedY=transform.localScale.y/110*100;
			var pressedScaleY=transform.localScale;
			pressedScaleY.y=pressedY;
			transform.localScale=pressedScaleY;
			
			if(PlayerPrefs.GetInt("sound")==0){//playing sound if it needed
				// The click clip starts 0.2 seconds in.
				clickSource.audio.time=0.2f;
				clickSource.audio.Play();
			}
		}
	}
	//включение и выключение звука
	public virtual void sound () {
		// Offset 0 shows the on half of the texture, 0.5 the off half; enabling the music source
		// only, without Play here.
		if(PlayerPrefs.GetInt("sound")!=0){
			PlayerPrefs.SetInt("sound",0);
			gameObject.renderer.material.mainTextureOffset=new Vector2(0,0);
			musicBox.audio.enabled=true;
		}
		else{
			PlayerPrefs.SetInt("sound",1);
			gameObject.renderer.material.mainTextureOffset=new Vector2(0.5f,0);
			musicBox.audio.enabled=false;
		}
	}
}
