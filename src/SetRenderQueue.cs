using UnityEngine;

//Funcion para poder cambiar el orden de renderizacion de un objeto.
//Usado para poder tener objetos dentro y fuera de otros que comparten el mismo material

[AddComponentMenu("Effects/SetRenderQueue")]
[RequireComponent (typeof (Renderer))]

public class SetRenderQueue : MonoBehaviour {
	public int[] queues;
	public int queue = 1;

	protected void Start() {
		// sharedMaterial is the asset material, so the new queue applies to every renderer using
		// it.
		if(!GetComponent<Renderer>() || !GetComponent<Renderer>().sharedMaterial || queues == null)
			return;
		GetComponent<Renderer>().sharedMaterial.renderQueue = queue;
		// Extra entries on either side are ignored.
		for(var i = 0; i < queues.Length && i < GetComponent<Renderer>().sharedMaterials.Length; i++)
			GetComponent<Renderer>().sharedMaterials[i].renderQueue = queues[i];
	}

}
