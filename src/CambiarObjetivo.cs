using UnityEngine;

//Funcionalidad para cambiar el objetivo del pato cuando pasa por una esquina.
//El pato hace su trabajo de seguir punto a punto, pero necesita que se le señale el siguiente.

public class CambiarObjetivo : MonoBehaviour
{
    public MovimientoPato pato;
    public GameObject nuevo;

    void OnTriggerEnter(Collider other)
    {
        // Only objects tagged Pato advance the duck to the next waypoint.
        if (other.tag == "Pato")
        {
            pato.nuevoObjetivo(nuevo.transform);
        }
    }
}
