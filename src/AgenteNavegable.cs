using UnityEngine;


public class AgenteNavegable : MonoBehaviour {

    //Funcion para que un objeto vaya moviendoce por un sitio navegable siguiendo una posición.
    //Esta preparado para una persecución muy simple con varios cambios
    

    //El objetivo a seguir
    public Transform objetivo;
    private NavMeshAgent agente;

    //Control de actualizaciones
    private float temporal;
    private float tiempoIntervalo = 5;

    void Start()
    {
        agente = GetComponent<NavMeshAgent>();
        // objetivo must be assigned before Start or this throws.
        agente.destination = objetivo.position;
        temporal = Time.time;
    }

    //Actualización cada cierto tiempo. Poco eficiente.
    //La idea es actualizar más lento, para que quede más natural
    void FixedUpdate()
    {
        if (agente.enabled)
        {
            // The destination is refreshed only every 5 seconds, so the agent follows the target's
            // old position for up to that long.
            if (Time.time > tiempoIntervalo + temporal)
            {
                agente.destination = objetivo.position;
                temporal = Time.time;
            }
        }
    }

    //Funcion para poder usarlo en otros scripts
    public void setObjetivo(Transform o)
    {
        // Unlike the periodic update, this sets the destination at once, even while the agent is
        // disabled.
        objetivo = o;
        agente.destination = objetivo.position;
    }

    public void parar()
    {
        agente.enabled = false;
    }

    public void continuar()
    {
        agente.enabled = true;
    }
}
