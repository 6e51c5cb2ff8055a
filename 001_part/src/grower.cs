using UnityEngine;

//растит брошенное тело пока палец на экране
public class grower : MonoBehaviour {
	public float speed; //рост скейла в секунду
	public float area; //площадь тела при скейле 1
	private bool done; //площадь уже в проценте
	
	public virtual void Start(){
		//цвет который выбрал bodyInstanser
		renderer.material=verificationZone.instMat;
	}
	
	public virtual void Update(){
		if(done||bodyInstanser.freshBody!=transform)
			return;
		var scale=transform.localScale;
		if(bodyInstanser.push){
			scale.x+=speed*Time.deltaTime;
			scale.y+=speed*Time.deltaTime;
			transform.localScale=scale;
		}
		bodyInstanser.GPrealTime=area*scale.x*scale.y;
		// Once the finger is up the area moves into the fill and the shape grows no more.
		if(!bodyInstanser.push){
			bodyInstanser.freshPercent=bodyInstanser.GPrealTime/bodyInstanser.GP;
			bodyInstanser.GPcomplite+=bodyInstanser.freshPercent;
			bodyInstanser.GPrealTime=0;
			done=true;
		}
	}
}
