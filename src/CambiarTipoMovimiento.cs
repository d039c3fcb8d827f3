using UnityEngine;

//Usado para poder cambiar de modo que se mueven el prota y la camara
//Cuando se cambia a libre, se detiene el agente guiado y se habilita el control manual.

public class CambiarTipoMovimiento : MonoBehaviour 
{
    public FPSInputController manual;
    public AgenteNavegable guiado;
    private bool libre;

    void Start()
    {
        libre = false;
    }

    public void liberar(bool decision)
    {
        libre = decision;

        // Disabling the agent stops path following but keeps the target, so continuar resumes
        // towards the same point.
        if (libre == true)
        {
            guiado.parar();
            manual.enabled = true;
        }
        else
        {
            guiado.continuar();
            manual.enabled = false;
        }
        Debug.Log(libre);
    }

    /// <summary>
    /// True means free walking; signposts and route triggers ignore the player while it is true.
    /// </summary>
    public bool conocerEstado()
    {
        return libre;
    }
}
