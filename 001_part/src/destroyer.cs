using UnityEngine;
//уничтожает объект через заданное время

public class destroyer : MonoBehaviour {
	public float lifeTime;
	//кд после которого должен все заруинить 

	public virtual void Start () {
		// Destroy is scheduled once at start, so changing lifeTime afterwards has no effect.
		Destroy(gameObject,lifeTime);
	}
}
