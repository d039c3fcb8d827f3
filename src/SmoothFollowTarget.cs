using UnityEngine;

//Funcionalidad para hacer seguimiento de la camara

public class SmoothFollowTarget : MonoBehaviour 
{
	public Transform target;      
	public float height = 1.0f;

	void Update()
	{
		// The camera stands height above the target.
		transform.position = new Vector3(target.position.x, target.position.y + height, target.position.z);
	}
}
