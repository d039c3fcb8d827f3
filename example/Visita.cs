// El papel del motor: monta en código la escena de la visita y la hace correr fotograma a fotograma.
using System;
using UnityEngine;

/// <summary>
/// Holds the scene's objects for Main and the tests. Motor keeps one static scene that each
/// Construir empties, so only the Visita built last is moved by the frames.
/// </summary>
public class Visita
{
    public GameObject visitante, camara, botones, ruta, poste, parada, panel, cartel1, cartel2, pato, caminante, estrellas, cupula;
    public GameObject[] esquinas = new GameObject[4];

    /// <summary>
    /// Places a new object at (x, y, z). A positive radio adds a Collider of that size, which
    /// Motor's contacts and raycasts use; zero adds none.
    /// </summary>
    static GameObject Crear(string nombre, float x, float y, float z, float radio)
    {
        GameObject g = new GameObject(nombre);
        g.transform.position = new Vector3(x, y, z);
        if (radio > 0)
            g.AddComponent<Collider>().radius = radio;
        return g;
    }

    /// <summary>
    /// Builds the scene in an order that matters. The visitor comes first because the camera,
    /// buttons, post and signs take its transform. LlegarAlPoste must be on the post before
    /// CrearCartel looks it up, or each sign's scriptPoste would be null.
    /// </summary>
    public static Visita Construir()
    {
        Motor.NuevaEscena();
        Visita v = new Visita();
        v.visitante = Crear("Visitante", 0, 0, 0, 0);
        v.visitante.tag = "Player";
        v.visitante.AddComponent<CharacterController>();
        v.visitante.AddComponent<NavMeshAgent>();
        FPSInputController manual = v.visitante.AddComponent<FPSInputController>();
        manual.enabled = false;
        AgenteNavegable agente = v.visitante.AddComponent<AgenteNavegable>();
        CambiarTipoMovimiento cambiar = v.visitante.AddComponent<CambiarTipoMovimiento>();
        cambiar.manual = manual;
        cambiar.guiado = agente;

        v.camara = Crear("Camara", 0, 0, 0, 0);
        v.camara.tag = "MainCamera";
        v.camara.AddComponent<Camera>();
        SmoothFollowTarget seguir = v.camara.AddComponent<SmoothFollowTarget>();
        seguir.target = v.visitante.transform;
        seguir.height = 1.5f;

        v.botones = Crear("Botones", 0, 0, 0, 0);
        Botones interfaz = v.botones.AddComponent<Botones>();
        interfaz.guiado = new Texture2D();
        interfaz.andando = new Texture2D();
        interfaz.personaje = v.visitante.transform;

        // La ruta pasa el relevo al poste, que espera apagado.
        v.poste = Crear("Poste", 0, 0, 20, 3);
        v.poste.SetActive(false);
        v.ruta = Crear("Ruta", 0, 0, 10, 1);
        v.ruta.AddComponent<NuevaRuta>().nuevo = v.poste;
        agente.objetivo = v.ruta.transform;

        v.parada = Crear("Parada", 2, 0, 18, 0);
        v.panel = Crear("Panel", -3, 0, 15, 1);
        // The panel sits on layer 8, and llegar.layer below is the mask for that one layer: 1 << 8
        // = 256.
        v.panel.layer = 8;
        LlegarAlPoste llegar = v.poste.AddComponent<LlegarAlPoste>();
        llegar.objetivoInicial = v.parada.transform;
        llegar.interfazBotones = interfaz;
        llegar.mirarObjeto = v.panel.transform;
        llegar.personaje = v.visitante.transform;
        llegar.layer = 1 << 8;
        v.cartel1 = CrearCartel(v, "Cartel1", 2, 9, 10);
        v.cartel2 = CrearCartel(v, "Cartel2", -2, 10, -10);
        llegar.cartel1 = v.cartel1.GetComponent<Cartel>();
        llegar.cartel2 = v.cartel2.GetComponent<Cartel>();
        // Each sign is given the other as otroCartel1, which links the pair both ways.
        llegar.cartel1.otroCartel1 = llegar.cartel2;
        llegar.cartel2.otroCartel1 = llegar.cartel1;

        v.pato = Crear("Pato", 30, 0, 3, 0.5f);
        v.pato.tag = "Pato";
        MovimientoPato movimiento = v.pato.AddComponent<MovimientoPato>();
        movimiento.velocidad = 2;
        // The corners go round a 10 by 10 square: i = 0 gives (30, 0, 10), 1 gives (40, 0, 10), 2
        // gives (40, 0, 0) and 3 gives (30, 0, 0).
        for (int i = 0; i < 4; i++)
            v.esquinas[i] = Crear("Esquina" + i, i == 1 || i == 2 ? 40 : 30, 0, i < 2 ? 10 : 0, 1);
        for (int i = 0; i < 4; i++)
        {
            CambiarObjetivo esquina = v.esquinas[i].AddComponent<CambiarObjetivo>();
            esquina.pato = movimiento;
            // (i + 1) % 4 closes the loop, so corner 3 points back to corner 0.
            esquina.nuevo = v.esquinas[(i + 1) % 4];
        }
        movimiento.objetivo = v.esquinas[0].transform;

        v.caminante = Crear("Caminante", -20, 0, 0, 0);
        v.caminante.AddComponent<CharacterController>();
        // The goal object is made inline at (-20, 0, 30) with no collider, so it raises no
        // contacts.
        v.caminante.AddComponent<RutasGuiadas>().objetivo = Crear("Meta", -20, 0, 30, 0).transform;

        v.estrellas = Crear("Estrellas", 0, 50, 0, 0);
        v.estrellas.AddComponent<ParticleSystem>();
        v.estrellas.AddComponent<REmitter>();

        v.cupula = Crear("Cupula", 0, 0, 60, 0);
        v.cupula.AddComponent<Renderer>().sharedMaterials = new Material[] { new Material(), new Material() };
        SetRenderQueue cola = v.cupula.AddComponent<SetRenderQueue>();
        cola.queue = 3000;
        cola.queues = new int[] { 3000, 3001 };
        return v;
    }

    // Cada cartel en su capa, delante de la cámara cuando el visitante está en la parada.
    static GameObject CrearCartel(Visita v, string nombre, float x, int capa, float destinoX)
    {
        // Signs stand at height 1.5, the same value as seguir.height, at z 24 with radius 1.
        GameObject g = Crear(nombre, x, 1.5f, 24, 1);
        g.layer = capa;
        Cartel c = g.AddComponent<Cartel>();
        // The mask holds only the sign's own bit: layer 9 gives 512 and layer 10 gives 1024.
        c.layer = 1 << capa;
        c.materialOriginal = new Material();
        c.materialTocando = new Material();
        g.AddComponent<Renderer>().sharedMaterials = new Material[] { c.materialOriginal };
        c.objetivo = Crear("Destino" + nombre, destinoX, 0, 35, 0);
        c.objetivo.SetActive(false);
        c.personaje = v.visitante.transform;
        c.interfazBotones = v.botones.GetComponent<Botones>();
        c.scriptPoste = v.poste.GetComponent<LlegarAlPoste>();
        return g;
    }

    // Fotogramas de 0,02 s; una línea por segundo.
    public void Correr(float segundos)
    {
        // Runs Math.Round(segundos * 50) frames, so 14 s gives 700 and 0.02 s gives 1. The print
        // check rounds Time.time * 50, so float drift in the summed 0.02 steps still lands on a
        // multiple of 50 once each whole second.
        for (int i = 0; i < Math.Round(segundos * 50); i++)
        {
            Motor.Fotograma(0.02f);
            if (Math.Round(Time.time * 50) % 50 == 0)
                Console.WriteLine("t=" + Math.Round(Time.time) + " visitante " + visitante.transform.position + " mira " + visitante.transform.TransformDirection(Vector3.forward)
                    + " camara " + camara.transform.position + " pato " + pato.transform.position + " caminante " + caminante.transform.position
                    + " estrellas " + (estrellas.GetComponent<ParticleSystem>().isPlaying ? "brillan" : "apagadas"));
        }
    }

    // El ratón va al punto de la pantalla (y desde abajo) y pulsa durante un fotograma.
    public void Clic(float x, float y)
    {
        // The position stays after the click. Only pulsado is cleared, by Motor at the end of the
        // single frame run here.
        Input.mousePosition = new Vector3(x, y, 0);
        Input.pulsado = true;
        Correr(0.02f);
    }

    static void Main()
    {
        Visita v = Construir();
        v.Correr(14);
        Console.WriteLine("El ratón pasa por encima del Cartel1 y pulsa");
        Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        v.Correr(1);
        v.Clic(Screen.width / 2, Screen.height / 2);
        v.Correr(5);
        Console.WriteLine("Botón de modo: libre");
        // y 40 is measured from the bottom, and GUI.Button reads it as 600 - 40 = 560 from the
        // top.
        v.Clic(Screen.width / 2, 40);
        v.Correr(2);
        Console.WriteLine("Botón de modo: guiado");
        v.Clic(Screen.width / 2, 40);
        v.Correr(3);
    }
}
