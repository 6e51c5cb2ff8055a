using UnityEngine;

//разворот значков в очереди, в другую сторону
public class reverser : MonoBehaviour {
	public float speed; //градусов в секунду
	
	public virtual void Update(){
		var angles=transform.eulerAngles;
		angles.z-=speed*Time.deltaTime;
		transform.eulerAngles=angles;
	}
}
