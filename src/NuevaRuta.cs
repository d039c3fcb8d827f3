/*
 * Activates the next waypoint when the player enters this trigger in guided mode, then points the
 * player's navigation agent at it. It also deactivates its own object, so each trigger fires once.
 */
using UnityEngine;

public class NuevaRuta : MonoBehaviour 
{
    private AgenteNavegable ruta;
    private CambiarTipoMovimiento tipoMovimiento;
    public GameObject nuevo;
    private GameObject personaje;

    void Start()
    {
        // An object tagged Player must exist when Start runs.
        personaje = GameObject.FindWithTag("Player");
        tipoMovimiento = personaje.GetComponent<CambiarTipoMovimiento>();
        
        ruta = personaje.GetComponent<AgenteNavegable>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && tipoMovimiento.conocerEstado() == false)
        {
            nuevo.SetActive(true);
            ruta.setObjetivo(nuevo.transform);
            gameObject.SetActive(false);
        }
    }
}
