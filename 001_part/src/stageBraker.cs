using UnityEngine;

//менюшки конца этапа и его звезды
public class stageBraker : MonoBehaviour {
	public static bool failedMenu; //показать менюшку фейла
	public static bool winMenu; //показать менюшку победы
	public int stage; //номер этапа
	public GameObject failMenuGo; //менюшка фейла
	public GameObject winMenuGo; //менюшка победы
	private float startTime; //начало этапа
	private bool saved; //звезды записаны
	
	public virtual void Start(){
		//флаги живут между сценами
		failedMenu=false;
		winMenu=false;
		startTime=Time.time;
	}
	
	public virtual void Update(){
		if(winMenu&&!saved){
			saved=true;
			winMenuGo.SetActiveRecursively(true);
			//звезды: процент, время, количество телец
			var won=star("Per",1);
			won+=star("Time",Time.time-startTime<=bodyInstanser.zadanieTm*60+bodyInstanser.zadanieTs?1:0);
			won+=star("Count",bodyInstanser.count<=bodyInstanser.zadanieB?1:0);
			PlayerPrefs.SetInt("progress",PlayerPrefs.GetInt("progress")+won);
		}
		else if(failedMenu&&!failMenuGo.active){
			failMenuGo.SetActiveRecursively(true);
		}
	}
	
	// A stage keeps its best star; returns what is newly won.
	public virtual int star(string key,int value){
		var best=PlayerPrefs.GetInt("stage"+stage+key);
		if(value<=best)
			return 0;
		PlayerPrefs.SetInt("stage"+stage+key,value);
		return value-best;
	}
}
