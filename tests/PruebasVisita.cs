/*
 * Drives the example scene under xUnit and checks where its objects end up. xUnit makes a new
 * PruebasVisita for each test, so each test gets its own Construir. Motor.NuevaEscena then clears
 * the objects, tasks, contacts and Time.time left by the previous test. Input.mousePosition is not
 * cleared there, so each test that needs the mouse sets it itself.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// Pruebas sobre la escena del ejemplo; una sola clase, porque la escena es estática.
public class PruebasVisita
{
    Visita v = Visita.Construir();

    [Fact]
    public void LaRutaPasaElRelevoAlPoste()
    {
        // Contact starts at 1.5 apart (radii 0.5 + 1). Moving straight from z 0 at the default
        // speed 3.5, the visitor reaches z 8.5 after about 2.4 s, inside the 3 s run.
        v.Correr(3);
        Assert.False(v.ruta.activeSelf);
        Assert.True(v.poste.activeSelf);
        Assert.Same(v.poste.transform, v.visitante.GetComponent<AgenteNavegable>().objetivo);
    }

    [Fact]
    public void EnPaseoLibreLaRutaYElPosteNoHacenCaso()
    {
        v.Clic(Screen.width / 2, 40);
        v.poste.SetActive(true);
        v.visitante.transform.position = v.ruta.transform.position;
        v.Correr(0.1f);
        v.visitante.transform.position = v.parada.transform.position;
        v.Correr(0.1f);
        Assert.True(v.ruta.activeSelf);
        Assert.Same(v.ruta.transform, v.visitante.GetComponent<AgenteNavegable>().objetivo);
    }

    [Fact]
    public void EnElPosteSeParaYGiraHaciaElPanel()
    {
        v.Correr(14);
        Transform t = v.visitante.transform;
        // Vector3 has no Equals of its own, so this compares the three floats exactly through
        // ValueType.Equals.
        Assert.Equal(v.parada.transform.position, t.position);
        Assert.False(v.visitante.GetComponent<NavMeshAgent>().enabled);
        Assert.False(v.botones.GetComponent<Botones>().enabled);
        Vector3 haciaPanel = v.panel.transform.position - t.position;
        haciaPanel.Normalize();
        // A dot product above 0.95 keeps the facing within about 18 degrees of the panel.
        Assert.True(Vector3.Dot(t.TransformDirection(Vector3.forward), haciaPanel) > 0.95f);
    }

    [Fact]
    public void ElClicEnUnCartelLlevaASuObjetivo()
    {
        v.Correr(14);
        GameObject objetivo = v.cartel1.GetComponent<Cartel>().objetivo;
        v.Clic(Screen.width / 2, Screen.height / 2);
        Assert.True(objetivo.activeSelf);
        Assert.False(v.poste.GetComponent<LlegarAlPoste>().enabled);
        Assert.True(v.botones.GetComponent<Botones>().enabled);
        v.Correr(2);
        // From the stop (2, 0, 18) to Cartel1's destination (10, 0, 35) is √353 ≈ 18.8. Two
        // seconds at speed 3.5 covers 7, leaving about 11.8.
        Assert.True(Vector3.Distance(v.visitante.transform.position, objetivo.transform.position) < 12);
    }

    [Fact]
    public void ElRatonResaltaElCartelYUnClicFueraNoEligeNada()
    {
        v.Correr(14);
        Cartel cartel = v.cartel1.GetComponent<Cartel>();
        Renderer renderer = v.cartel1.GetComponent<Renderer>();
        Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        v.Correr(0.1f);
        Assert.Same(cartel.materialTocando, renderer.sharedMaterial);
        // (0, 0) is the bottom-left corner, and ScreenPointToRay gives a local direction of about
        // (-0.77, -0.58, 1), well away from the sign straight ahead.
        v.Clic(0, 0);
        Assert.Same(cartel.materialOriginal, renderer.sharedMaterial);
        Assert.False(cartel.objetivo.activeSelf);
        Assert.False(v.visitante.GetComponent<NavMeshAgent>().enabled);
    }

    [Fact]
    public void ElBotonCambiaEntreGuiadoYLibre()
    {
        Botones botones = v.botones.GetComponent<Botones>();
        FieldInfo icono = typeof(Botones).GetField("activo", BindingFlags.NonPublic | BindingFlags.Instance);
        v.Clic(Screen.width / 2, 40);
        Vector3 parado = v.visitante.transform.position;
        v.Correr(1);
        // FPSInputController is an empty class here, so the test needs the visitor to stay exactly
        // where it was.
        Assert.Equal(parado, v.visitante.transform.position);
        Assert.True(v.visitante.GetComponent<FPSInputController>().enabled);
        Assert.Same(botones.andando, icono.GetValue(botones));
        v.Clic(Screen.width / 2, 40);
        v.Correr(1);
        Assert.NotEqual(parado, v.visitante.transform.position);
        Assert.False(v.visitante.GetComponent<FPSInputController>().enabled);
        Assert.Same(botones.guiado, icono.GetValue(botones));
    }

    [Fact]
    public void ElPatoPasaDeEsquinaEnEsquina()
    {
        MovimientoPato pato = v.pato.GetComponent<MovimientoPato>();
        v.Correr(4);
        Assert.Same(v.esquinas[1].transform, pato.objetivo);
        // Moving straight at speed 2, the duck meets corner 0 at z 8.5 (radii 0.5 + 1) after 2.75
        // s. The last 1.25 s takes it 2.5 toward corner 1, to x ≈ 32.5.
        Assert.InRange(v.pato.transform.position.x, 32, 33);
    }

    [Fact]
    public void UnaEsquinaNoCambiaElRumboSiNoLaTocaElPato()
    {
        // The walker's CharacterController is a Collider, so this does start a contact with corner
        // 2.
        v.caminante.transform.position = v.esquinas[2].transform.position;
        v.Correr(0.1f);
        Assert.Same(v.esquinas[0].transform, v.pato.GetComponent<MovimientoPato>().objetivo);
    }

    [Fact]
    public void ElCaminanteVaDerechoASuObjetivo()
    {
        v.Correr(2);
        Assert.True(Vector3.Distance(new Vector3(-20, 0, 10), v.caminante.transform.position) < 0.01f);
    }

    [Fact]
    public void LaCamaraSeQuedaALaAlturaSobreElVisitante()
    {
        v.Correr(3);
        Assert.Equal(v.visitante.transform.position + new Vector3(0, 1.5f, 0), v.camara.transform.position);
    }

    [Fact]
    public void LasEstrellasBrillanYSeApaganSegundosEnteros()
    {
        ParticleSystem estrellas = v.estrellas.GetComponent<ParticleSystem>();
        int cambios = 0;
        float desde = 0;
        // 3000 single-frame runs cover 60 s. An even count waits for the stars to start and an odd
        // one waits for them to stop.
        for (int i = 0; i < 3000; i++)
        {
            v.Correr(0.02f);
            if (estrellas.isPlaying == (cambios % 2 == 0))
            {
                if (cambios % 2 == 1)
                {
                    // Only shining spells are timed, from start to stop. Precision 1 rounds both
                    // values to one decimal before comparing.
                    Assert.InRange(Time.time - desde, 0.99f, 11.03f);
                    Assert.Equal(Math.Round(Time.time - desde), Time.time - desde, 1);
                }
                desde = Time.time;
                cambios++;
            }
        }
        Assert.True(cambios >= 4);
    }

    [Fact]
    public void SetRenderQueuePoneLasColasALosMateriales()
    {
        v.Correr(0.02f);
        Material[] materiales = v.cupula.GetComponent<Renderer>().sharedMaterials;
        Assert.Equal(3000, materiales[0].renderQueue);
        Assert.Equal(3001, materiales[1].renderQueue);
    }

    [Fact]
    public void SetRenderQueueSinMaterialOSinColasNoHaceNada()
    {
        // This Renderer has an empty sharedMaterials array, and the run must get through it
        // without failing.
        new GameObject("Sin material").AddComponent<Renderer>();
        v.cupula.GetComponent<SetRenderQueue>().queues = null;
        v.Correr(0.02f);
        Assert.Equal(0, v.cupula.GetComponent<Renderer>().sharedMaterial.renderQueue);
    }
}
