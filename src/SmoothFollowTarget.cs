using UnityEngine;

//Funcionalidad para hacer seguimiento de la camara

public class SmoothFollowTarget : MonoBehaviour 
{
	public Transform target;      
	public float height = 1.0f;

	void Update()
	{
		// Only y is scaled by height, not offset, so with y = 2 and height 1.5 the camera sits at
		// 3.
		Vector3 temp = new Vector3(target.position.x, target.position.y *height, target.position.z);
		transform.position = temp;
	}
}
