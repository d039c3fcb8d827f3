// Stand-in for the Unity engine's player loop, not the engine: the host (example/) starts an empty
// scene and calls Fotograma once a frame; the engine's messages reach the scripts by their names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Motor
    {
        internal class Tarea
        {
            public MonoBehaviour m;
            public IEnumerator rutina;
            public string metodo;
            public float cuando, cada;
        }

        internal static List<GameObject> objetos = new List<GameObject>();
        internal static List<Tarea> tareas = new List<Tarea>();
        static HashSet<KeyValuePair<Collider, Collider>> contactos = new HashSet<KeyValuePair<Collider, Collider>>();

        public static void NuevaEscena()
        {
            objetos.Clear();
            tareas.Clear();
            contactos.Clear();
            Time.time = 0;
        }

        public static void Fotograma(float segundos)
        {
            Time.deltaTime = segundos;
            Time.time += segundos;
            Llamar(null);
            Llamar("FixedUpdate");
            // Los agentes andan en línea recta hacia su destino, mirando hacia donde van (sin malla).
            foreach (NavMeshAgent a in Activos<NavMeshAgent>())
            {
                Vector3 d = a.destination - a.transform.position;
                if (a.enabled && a.conDestino && d.magnitude > 0.001f)
                {
                    a.transform.rotation = Quaternion.LookRotation(d);
                    a.transform.position += d * Math.Min(1, a.speed * segundos / d.magnitude);
                }
            }
            Tocar();
            Llamar("Update");
            // Coroutines and repeating invokes keep running here after their object is set
            // inactive, unlike Unity, where deactivating a GameObject stops its coroutines.
            foreach (Tarea t in tareas.ToArray())
            {
                if (Time.time < t.cuando)
                    continue;
                if (t.metodo == null)
                    Seguir(t);
                else
                {
                    Enviar(t.m, t.metodo);
                    t.cuando += t.cada;
                }
            }
            Llamar("OnGUI");
            Input.pulsado = false;
        }

        internal static List<T> Activos<T>() where T : Component
        {
            List<T> lista = new List<T>();
            foreach (GameObject g in objetos)
                foreach (Component c in g.componentes)
                    if (g.activeSelf && c is T)
                        lista.Add((T)c);
            return lista;
        }

        // Start una vez antes del primer mensaje; los scripts apagados no reciben nada.
        static void Llamar(string mensaje)
        {
            foreach (MonoBehaviour m in Activos<MonoBehaviour>())
            {
                if (!m.enabled || !m.gameObject.activeSelf)
                    continue;
                if (!m.iniciado)
                {
                    m.iniciado = true;
                    Enviar(m, "Start");
                }
                if (mensaje != null)
                    Enviar(m, mensaje);
            }
        }

        static void Enviar(MonoBehaviour m, string nombre, params object[] datos)
        {
            MethodInfo metodo = m.GetType().GetMethod(nombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (metodo != null)
                metodo.Invoke(m, BindingFlags.DoNotWrapExceptions, null, datos, null);
        }

        // Cada collider es una esfera: avisa cuando dos empiezan o dejan de tocarse.
        static void Tocar()
        {
            List<Collider> cs = Activos<Collider>();
            HashSet<KeyValuePair<Collider, Collider>> ahora = new HashSet<KeyValuePair<Collider, Collider>>();
            // Any two overlapping colliders raise trigger messages here, unlike Unity, which needs
            // a Rigidbody and a trigger collider in the pair.
            for (int i = 0; i < cs.Count; i++)
                for (int j = i + 1; j < cs.Count; j++)
                    if (Vector3.Distance(cs[i].transform.position, cs[j].transform.position) < cs[i].radius + cs[j].radius)
                        ahora.Add(new KeyValuePair<Collider, Collider>(cs[i], cs[j]));
            foreach (KeyValuePair<Collider, Collider> p in ahora)
                if (!contactos.Contains(p))
                    Avisar(p, "OnTriggerEnter");
            foreach (KeyValuePair<Collider, Collider> p in contactos)
                if (!ahora.Contains(p))
                    Avisar(p, "OnTriggerExit");
            contactos = ahora;
        }

        static void Avisar(KeyValuePair<Collider, Collider> p, string mensaje)
        {
            foreach (MonoBehaviour m in Activos<MonoBehaviour>())
            {
                if (m.gameObject == p.Key.gameObject)
                    Enviar(m, mensaje, p.Value);
                else if (m.gameObject == p.Value.gameObject)
                    Enviar(m, mensaje, p.Key);
            }
        }

        internal static void Seguir(Tarea t)
        {
            tareas.Remove(t);
            if (t.rutina.MoveNext())
            {
                WaitForSeconds espera = t.rutina.Current as WaitForSeconds;
                t.cuando = Time.time + (espera == null ? 0 : espera.segundos);
                tareas.Add(t);
            }
        }
    }
}
