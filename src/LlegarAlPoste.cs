/*
 * Sends the character to objetivoInicial when the player enters this trigger in guided mode. Once
 * it is within 1 unit, it turns off the agent and the mode button, pins the character there and
 * turns it towards mirarObjeto. It also activates both signs so the user can pick the next
 * destination. The dentro flag keeps the trigger from firing again until the player leaves it.
 */
using UnityEngine;


//Script para llegar hasta un poste, posicionandose y esperar a realizar una decision.

public class LlegarAlPoste : MonoBehaviour
{
    private NavMeshAgent agente;
    private CambiarTipoMovimiento tipoMovimiento;
    private AgenteNavegable scriptAgente;

    public Transform objetivoInicial;
    public Botones interfazBotones;

    public Transform mirarObjeto;

    public Cartel cartel1;
    public Cartel cartel2;

    public Transform personaje;
    private bool mirando;
    private Quaternion rotacionNecesaria;
    private float velocidadRotacion = 0.5f;

    private bool dentro;

    private bool posicionado;
    public LayerMask layer;

    void Start()
    {
        agente = personaje.GetComponent<NavMeshAgent>();
        tipoMovimiento = personaje.GetComponent<CambiarTipoMovimiento>();
        scriptAgente = personaje.GetComponent<AgenteNavegable>();
    }


    void Update()
    {
        if (mirando)
        {
            // The agent is off, so the position is held by hand on every frame while the character
            // turns.
            personaje.position = objetivoInicial.position;
            MirarHacia(rotacionNecesaria);
            Debug.DrawRay(personaje.position, personaje.TransformDirection(Vector3.forward) * 50);
            // Waiting ends once the character faces something on the layer.
            if (Physics.Raycast(personaje.position, personaje.TransformDirection(Vector3.forward), float.PositiveInfinity, layer))
            {
                mirando = false;
            }
        }

        // posicionado is set only by the trigger. Clearing it makes the arrival run once per
        // entry.
        if (posicionado && Vector3.Distance(personaje.position, objetivoInicial.position) < 1)
        {
            Debug.Log("Punto para mirar");
            posicionado = false;
            menuSeleccionDestino();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Entries in free mode are ignored, and so is a re-entry before an exit has cleared
        // dentro.
        if (other.tag == "Player" && tipoMovimiento.conocerEstado() == false && dentro == false)
        {
            posicionado = true;
            irAPosicion();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player" && tipoMovimiento.conocerEstado() == false)
        {
            // An exit in free mode leaves dentro true, so the post stays blocked.
            dentro = false;
        }
    }

    Quaternion MirarHacia(Quaternion rotacionNecesaria)
    {
        // Each frame closes a fraction of the gap equal to deltaTime times 0.5, about 0.008 at 60
        // fps. The turn slows as it goes, and the raycast ends it.
        personaje.rotation = Quaternion.Slerp(personaje.rotation, rotacionNecesaria, Time.deltaTime * velocidadRotacion);

        return personaje.rotation;
    }

    void irAPosicion()
    {
        scriptAgente.setObjetivo(objetivoInicial);
    }

    void menuSeleccionDestino()
    {
        dentro = true;
        agente.enabled = false;
        interfazBotones.enabled = false;
        // The direction is taken once, from where the character stands on arrival.
        rotacionNecesaria = Quaternion.LookRotation(mirarObjeto.position - personaje.position);
        mirando = true;

        cartel1.activar();
        cartel2.activar();
    }
}
