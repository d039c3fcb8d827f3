using UnityEngine;

/*
 * Control de mostrar el cartel
 * Basicamente controla el color del cartel y el target que lleva cuando lo pulsamos.
 * Si el cartel recibe un click, manda al personaje hacia el objetivo y además nos adapta el interfaz.
 */
public class Cartel : MonoBehaviour
{
    private bool activado;

    public GameObject objetivo;

    public Material materialOriginal;
    public Material materialTocando;

    public LayerMask layer;
    public Cartel otroCartel1;

    public Transform personaje;

    private NavMeshAgent agenteMesh;
    private AgenteNavegable agenteNavegable;

    public Botones interfazBotones;
    public LlegarAlPoste scriptPoste;


    void Start()
    {
        agenteNavegable = personaje.GetComponent<AgenteNavegable>();
        agenteMesh = personaje.GetComponent<NavMeshAgent>();

    }
    void Update()
    {
        // Mouse hover and clicks are checked only while the signpost waits for a choice.
        if (activado)
        {
            ratonEncima();
        }
    }

    public void desactivar()
    {
        activado = false;
    }

    public void activar()
    {
        activado = true;
    }

    void ratonEncima()
    {
        Screen.showCursor = true;

        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // The ray only hits the given layer within 20 units; a hit anywhere on that layer
        // highlights this sign.
        if (Physics.Raycast(ray, out hit, 20.0f, layer))
        {
            GetComponent<Renderer>().material = materialTocando;

            if (Input.GetMouseButtonDown(0))
            {
                seleccionRealizada();
            }
        }
        else
        {
            GetComponent<Renderer>().material = materialOriginal;
        }
    }

    /// <summary>
    /// Order matters: the NavMeshAgent is re-enabled before the new destination is set, because
    /// LlegarAlPoste disabled it on arrival.
    /// </summary>
    void seleccionRealizada()
    {
        Debug.Log("Has hecho click en " + name);

        agenteMesh.enabled = true;
        agenteNavegable.setObjetivo(objetivo.transform);

        interfazBotones.enabled = true;
        objetivo.SetActive(true);

        // Only the one linked sign is switched off; this sign disables itself at the end.
        otroCartel1.desactivar();
        // Disabling the post stops Update, so the pinning to the stop point in Update ends and the
        // character can leave.
        scriptPoste.enabled = false;

        GetComponent<Renderer>().material = materialOriginal;
        desactivar();
    }
}
