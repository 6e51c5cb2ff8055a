using UnityEngine;
using System.Collections;

//класс который не дает уничтожаться объектам между сценами
public class dontDestroy : MonoBehaviour {
	//установка переменных в inspector
	public AudioClip a1;
	public AudioClip a2;
	public AudioClip a3;
	//создание статих переменных на основе переменных из inspector
	public static AudioClip audio1;
	public static AudioClip audio2;
	public static AudioClip audio3;
	
	//Awake - старт до запуска всех функций
	public virtual void Awake () {
		// Static copies let other scripts reach the clips without a reference to this object.
		audio1=a1;
		audio2=a2;
		audio3=a3;
		//объект будет жить между сценами
		DontDestroyOnLoad(transform.gameObject);
	}
	
	public virtual IEnumerator Main () {
		//ждем один кадр
		yield return null;
		if(PlayerPrefs.GetInt("sound")==1)
			gameObject.audio.Stop();
	}
}
