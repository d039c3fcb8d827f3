// Stand-in for the Unity engine (UnityEngine.dll, Unity 5 API), not the engine: only the members
// that src/ calls, doing their work simply. No renderer, no NavMesh; every collider is a sphere.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static bool operator !(Object o)
        {
            return o == null;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        public bool activeSelf = true;
        internal List<Component> componentes = new List<Component>();

        public GameObject(string nombre)
        {
            name = nombre;
            transform = AddComponent<Transform>();
            Motor.objetos.Add(this);
        }

        /// <summary>
        /// Only the flag changes here, and no OnEnable or OnDisable is sent, unlike Unity's
        /// SetActive. Behaviour.enabled is likewise a plain field.
        /// </summary>
        public void SetActive(bool valor)
        {
            activeSelf = valor;
        }

        /// <summary>
        /// No Awake is sent and RequireComponent is not honoured here, unlike Unity's AddComponent,
        /// which calls Awake at once and adds the required components.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            c.name = name;
            componentes.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in componentes)
                if (c is T)
                    return (T)c;
            return null;
        }

        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string etiqueta)
        {
            foreach (GameObject g in Motor.objetos)
                if (g.activeSelf && g.tag == etiqueta)
                    return g;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool iniciado;

        public void StartCoroutine(IEnumerator rutina)
        {
            Motor.Seguir(new Motor.Tarea { m = this, rutina = rutina });
        }

        public void InvokeRepeating(string metodo, float espera, float cada)
        {
            Motor.tareas.Add(new Motor.Tarea { m = this, metodo = metodo, cuando = Time.time + espera, cada = cada });
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;

        public void LookAt(Transform objetivo)
        {
            rotation = Quaternion.LookRotation(objetivo.position - position);
        }

        public void Translate(Vector3 v)
        {
            position += rotation * v;
        }

        public Vector3 TransformDirection(Vector3 v)
        {
            return rotation * v;
        }
    }

    public struct Vector3
    {
        public static readonly Vector3 forward = new Vector3(0, 0, 1);
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }

        public void Normalize()
        {
            float m = magnitude;
            this = m > 1E-05f ? this * (1 / m) : new Vector3(0, 0, 0);
        }

        public static float Dot(Vector3 a, Vector3 b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).magnitude;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float f)
        {
            return new Vector3(a.x * f, a.y * f, a.z * f);
        }

        public override string ToString()
        {
            return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")";
        }
    }

    // Solo guarda hacia dónde mira: el giro sobre la vertical y el cabeceo, en radianes.
    public struct Quaternion
    {
        double giro, cabeceo;

        public static Quaternion LookRotation(Vector3 d)
        {
            Quaternion q;
            q.giro = Math.Atan2(d.x, d.z);
            q.cabeceo = Math.Atan2(-d.y, Math.Sqrt(d.x * d.x + d.z * d.z));
            return q;
        }

        /// <summary>
        /// Yaw and pitch are blended linearly here, not along the sphere as in Unity's Slerp.
        /// </summary>
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Min(Math.Max(t, 0), 1);
            a.giro += Math.IEEERemainder(b.giro - a.giro, 2 * Math.PI) * t;
            a.cabeceo += (b.cabeceo - a.cabeceo) * t;
            return a;
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            double y = v.y * Math.Cos(q.cabeceo) - v.z * Math.Sin(q.cabeceo);
            double z = v.y * Math.Sin(q.cabeceo) + v.z * Math.Cos(q.cabeceo);
            return new Vector3((float)(v.x * Math.Cos(q.giro) + z * Math.Sin(q.giro)), (float)y, (float)(z * Math.Cos(q.giro) - v.x * Math.Sin(q.giro)));
        }
    }

    public static class Time
    {
        public static float time, deltaTime;
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        internal bool conDestino;
        Vector3 destino;

        public Vector3 destination
        {
            get { return destino; }
            set { destino = value; conDestino = true; }
        }
    }

    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public class CharacterController : Collider
    {
        /// <summary>
        /// The whole velocity, y included, is added here with no gravity or collision, unlike
        /// Unity, where SimpleMove ignores the y speed and applies gravity.
        /// </summary>
        public void SimpleMove(Vector3 velocidad)
        {
            transform.position += velocidad * Time.deltaTime;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origen, Vector3 direccion)
        {
            origin = origen;
            direction = direccion;
            direction.Normalize();
        }
    }

    public struct RaycastHit
    {
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask m)
        {
            return m.value;
        }

        public static implicit operator LayerMask(int v)
        {
            LayerMask m;
            m.value = v;
            return m;
        }
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origen, Vector3 direccion, float distancia, int mascara)
        {
            RaycastHit hit;
            return Raycast(new Ray(origen, direccion), out hit, distancia, mascara);
        }

        // Toca la esfera de una capa de la máscara por donde entra el rayo, no desde dentro.
        public static bool Raycast(Ray rayo, out RaycastHit hit, float distancia, int mascara)
        {
            hit = new RaycastHit();
            foreach (Collider c in Motor.Activos<Collider>())
            {
                Vector3 hacia = c.transform.position - rayo.origin;
                float a = Vector3.Dot(hacia, rayo.direction);
                float b = a * a - Vector3.Dot(hacia, hacia) + c.radius * c.radius;
                float entrada = a - (float)Math.Sqrt(b);
                if ((1 << c.gameObject.layer & mascara) != 0 && b >= 0 && entrada >= 0 && entrada <= distancia)
                    return true;
            }
            return false;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                GameObject g = GameObject.FindWithTag("MainCamera");
                return g == null ? null : g.GetComponent<Camera>();
            }
        }

        // Perspectiva de 60 grados; el punto se mide desde abajo a la izquierda.
        public Ray ScreenPointToRay(Vector3 p)
        {
            float alto = (float)Math.Tan(Math.PI / 6);
            Vector3 local = new Vector3((2 * p.x / Screen.width - 1) * alto * Screen.width / Screen.height, (2 * p.y / Screen.height - 1) * alto, 1);
            return new Ray(transform.position, transform.TransformDirection(local));
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        // El anfitrión lo pone para un fotograma: el botón izquierdo pulsado.
        public static bool pulsado;

        public static bool GetMouseButtonDown(int boton)
        {
            return boton == 0 && pulsado;
        }
    }

    public static class Screen
    {
        public static int width = 800, height = 600;
        public static bool showCursor;
    }

    public static class GUI
    {
        public static GUISkin skin;

        // En la GUI la y se mide desde arriba.
        public static bool Button(Rect r, Texture2D imagen)
        {
            float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
            return Input.pulsado && x >= r.x && x < r.x + r.width && y >= r.y && y < r.y + r.height;
        }
    }

    public class GUISkin : Object
    {
    }

    public class Texture2D : Object
    {
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public class Material : Object
    {
        public int renderQueue;
    }

    public class Renderer : Component
    {
        public Material[] sharedMaterials = new Material[0];
        public Material sharedMaterial { get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; } }

        public Material material { set { sharedMaterials[0] = value; } }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        /// <summary>
        /// Play and Stop ignore the children argument here, unlike Unity, where it also reaches
        /// child systems.
        /// </summary>
        public void Play(bool conHijos)
        {
            isPlaying = true;
        }

        public void Stop(bool conHijos)
        {
            isPlaying = false;
        }
    }

    public class WaitForSeconds
    {
        internal float segundos;

        public WaitForSeconds(float seconds)
        {
            segundos = seconds;
        }
    }

    public static class Random
    {
        static System.Random azar = new System.Random();

        public static int Range(int min, int max)
        {
            return azar.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object mensaje)
        {
            Console.WriteLine(mensaje);
        }

        /// <summary>
        /// Draws nothing here, while Unity draws the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 origen, Vector3 direccion)
        {
        }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string ruta)
        {
        }
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type tipo)
        {
        }
    }
}
