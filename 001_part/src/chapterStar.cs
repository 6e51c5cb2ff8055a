using UnityEngine;
//подсчет звезд, набранных за главу

public class chapterStar : MonoBehaviour {
	public int from;//первый этап главы
	public int to;//последний этап главы
	private int allcount;//итоговая сумма

	public virtual void loading () {
		var per=0; //Count process
		var time=0; //Count time delay
		var count=0; //Count bodys
		// Sums the per-stage saved scores from 'from' to 'to' inclusive; stages never played count
		// as 0.
		for(var x=from;x<=to;x+=1){
			per+=PlayerPrefs.GetInt("stage"+x+"Per",0);
			time+=PlayerPrefs.GetInt("stage"+x+"Time",0);
			count+=PlayerPrefs.GetInt("stage"+x+"Count",0);
		}
		// Adds to allcount without resetting it, so each extra call increases the shown total.
		allcount+=per+time+count;
		((TextMesh)GetComponent(typeof(TextMesh))).text=""+allcount+"/30";//input text
	}
	
	public virtual void Main () {
		loading();
	}
}
