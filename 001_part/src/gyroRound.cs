/*
 * Turns the object about z by speed degrees per second of frame time.
 */
using UnityEngine;

//вращение значка следующего тела
public class gyroRound : MonoBehaviour {
	public float speed; //градусов в секунду
	
	public virtual void Update(){
		var angles=transform.eulerAngles;
		angles.z+=speed*Time.deltaTime;
		transform.eulerAngles=angles;
	}
}
