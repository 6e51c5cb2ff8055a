using UnityEngine;

//кнопка в меню
public class creditsButton : MonoBehaviour {

	public RaycastHit hit; 
	public string scene;
	public bool isItScene;
	public GameObject creditsGo;//девелоперы
	public GameObject playButton;//кнопка плей
	public GameObject backButton;//кнопка назад
	private bool toggle;//переменная чек
	private float scalex;//нынешний размер х
	private float scaley;//нынешний размер у
	public static GameObject clickSource;//звук колбека
	
	public virtual void Start(){
		//начальные установки
		scalex=transform.localScale.x;
		scaley=transform.localScale.y;
		clickSource=GameObject.Find("clickSource");
	}
	//апдейт класс
	public virtual void Update () {
		
		if(Input.GetMouseButtonUp(0)) //нажали кнопку вверх
		{
			//сбрасывем размер скейл х
			var origX=scalex;
			var resetScaleX=transform.localScale;
				resetScaleX.x=origX;
			transform.localScale=resetScaleX;
			//сбрасывем размер скейл у
			var origY=scaley;
			var resetScaleY=transform.localScale;
				resetScaleY.y=origY;
			transform.localScale=resetScaleY;
			//если кликнули
			if(gameObject.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)&&isItScene){
				//переключаем состояние
				toggle=!toggle;
				//вызываем метод
				credits();
			}
		}
		
		if(!Input.GetMouseButtonDown(0)) //pushed button
			return;//если не кликнули
		//если кликнули
		if(gameObject.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)){
			//ставим размер еще 
			var pressedX=transform.localScale.x/110*100;
			var pressedScaleX=transform.localScale;
				pressedScaleX.x=pressedX;
			transform.localScale=pressedScaleX;
			
			var pressedY=transform.localScale.y/110*100;
			var pressedScaleY=transform.localScale;
				pressedScaleY.y=pressedY;
			transform.localScale=pressedScaleY;
			//проигрываем звук если нужно (playing sound if it needed) 
			if(PlayerPrefs.GetInt("sound")==0){
				// Playback starts 0.96 s into the clip.
				clickSource.audio.time=0.96f;
				clickSource.audio.Play();
			}
		}
	}
	//метод который показывает девелоперов
	public virtual void credits(){
		// While credits are shown the play button is hidden and this button reads back.
		if(toggle){
			playButton.active=false;
			((TextMesh)backButton.GetComponent(typeof(TextMesh))).text="back";
			((TextMesh)creditsGo.GetComponent(typeof(TextMesh))).text="art\nOleg Vorona\ncode\nDmitri Lesnoy\nmusic\nMarco Ferri";
		}
		else{
			playButton.active=true;
			((TextMesh)backButton.GetComponent(typeof(TextMesh))).text="credits";
			((TextMesh)creditsGo.GetComponent(typeof(TextMesh))).text=string.Empty;
		}
	}
}
