/*
 * Draws one square button at the bottom centre of the screen that switches the character between
 * guided and free movement through the CambiarTipoMovimiento on personaje. The button shows the
 * texture of the current mode: guiado while guided, andando while free.
 */
using UnityEngine;

/*
 * Pequeña interfaz para usar un boton que permite cambiar entre modo guiado y modo libre.
 */

public class Botones: MonoBehaviour 
{
    private Rect rectangulo;
    public Texture2D guiado, andando;
    public GUISkin skin;

    private Texture2D activo;
    private Vector3 velocidadInicial;

    public Transform personaje;

    private CambiarTipoMovimiento scriptCambiar;
    private CharacterController controlador;
    private CharacterMotor motor;


    void Start()
    {
        scriptCambiar = personaje.GetComponent<CambiarTipoMovimiento>();
        activo = guiado;
    }
	
	
	void OnGUI() 
    {
        GUI.skin = skin;
        // Side is a tenth of the screen width, and the height also uses the width. For example, on
        // a 1000x600 screen x is 450, y is 500 and the side is 100.
        rectangulo = new Rect((Screen.width / 2) - (Screen.width / 20), Screen.height - (Screen.width / 10), Screen.width / 10, Screen.width / 10);
        
        if (GUI.Button(rectangulo, activo))
        {
            // True means free mode, so a click returns to guided mode.
            if (scriptCambiar.conocerEstado())
            {
                scriptCambiar.liberar(false);
                activo = guiado;
            }
            else
            {
                scriptCambiar.liberar(true);
                activo = andando;
            }
        }
	}
}
