using UnityEngine;

//Movimiento pato basico del modo guiado, podria ser mucho mas complejo, sobretodo si hay muchos patos con la misma idea.
//Este pato es plano, de puntos. Las aproximaciones a la realidad están en incluir un poco el comportamiento del pato.
//Habitualmente kinematico

public class MovimientoPato : MonoBehaviour
{
    public Transform objetivo;
    public float velocidad = 5.0f;
    private Transform pato;

    void Start()
    {
        pato = transform;
        // The duck faces the target only when it changes; it keeps moving forward past the point
        // until another trigger redirects it.
        pato.LookAt(objetivo);
    }

    void Update()
    {
        // Moves along its local forward axis at velocidad units per second, without physics.
        pato.Translate(Vector3.forward * velocidad * Time.deltaTime);
    }

    public void nuevoObjetivo(Transform o)
    {
        objetivo = o;
        pato.LookAt(objetivo);
    }
}
