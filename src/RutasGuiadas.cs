using UnityEngine;

//Movimiento del prota en el modo guiado. 
//En principio seria mejor tipo NavMesh, pero la posibilidad de mover de la camara por el eje Z, respecto a la velocidad,
//obliga a incluir el prota en la escala.

public class RutasGuiadas : MonoBehaviour
{
    public Transform objetivo;
    private Transform personaje;
    private Vector3 direccion;

    private CharacterController controlador;
    public float velocidad = 5.0f; 

    void Start()
    {
        personaje = transform;
        controlador = GetComponent<CharacterController>();
    }


    void Update()
    {
        // Once the character reaches the target, the zero vector stays zero after Normalize, so it
        // stops moving.
        direccion = objetivo.position-personaje.position;
        direccion.Normalize();

        // SimpleMove takes units per second and applies gravity itself, so deltaTime is not
        // multiplied in.
        controlador.SimpleMove(direccion * velocidad);
    }

    public void nuevoObjetivo(Transform o)
    {
        objetivo = o;
    }
}
