/*
 * Stand-in for the Unity engine (UnityEngine), the host this code runs in and that no registry
 * serves. It holds only the members the project calls: a scene of named objects with components
 * and children, a PlayerPrefs key store kept in a small file, and Debug.Log on the console's
 * error stream, apart from what the screen shows. Host, which is not a Unity type, plays the
 * engine's part of building a scene and calling Start.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        readonly List<Transform> filhos = new List<Transform>();
        public Transform GetChild(int index) => filhos[index];
        public void SetParent(Transform parent) => parent.filhos.Add(this);
    }

    public class GameObject
    {
        // The live objects of the current scene, in the order they were created.
        internal static readonly List<GameObject> cena = new List<GameObject>();
        readonly List<Component> componentes = new List<Component>();
        public string name;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            cena.Add(this);
        }

        public static GameObject Find(string name) => cena.FirstOrDefault(o => o.name == name);
        public T GetComponent<T>() where T : Component => componentes.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T componente = new T { gameObject = this };
            componentes.Add(componente);
            return componente;
        }
    }

    /// <summary>
    /// Keys and values kept as text, one "key=value" line each, in the file at path; every change
    /// rewrites the file so the values outlive the program, as the engine keeps them between runs.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> valores;
        static string caminho;

        public static string path
        {
            get => caminho;
            set
            {
                caminho = value;
                valores = File.Exists(value) ? File.ReadLines(value).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
            }
        }

        static PlayerPrefs() => path = "playerprefs.txt";

        public static string GetString(string key, string defaultValue) => valores.TryGetValue(key, out string v) ? v : defaultValue;
        public static int GetInt(string key, int defaultValue) => valores.TryGetValue(key, out string v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static float GetFloat(string key, float defaultValue) => valores.TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static void SetString(string key, string value) => Gravar(key, value);
        public static void SetInt(string key, int value) => Gravar(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Gravar(key, value.ToString(CultureInfo.InvariantCulture));

        public static void DeleteKey(string key)
        {
            valores.Remove(key);
            Salvar();
        }

        static void Gravar(string key, string value)
        {
            valores[key] = value;
            Salvar();
        }

        static void Salvar() => File.WriteAllLines(caminho, valores.Select(p => p.Key + "=" + p.Value));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    // Named by a using alias in ranking.cs; nothing of it is called.
    public static class Random { }

    /// <summary>
    /// The engine's part: NewScene drops every live object, as loading a scene does, and Start
    /// calls a behaviour's Start, private or not, once, as the engine does before the first frame.
    /// </summary>
    public static class Host
    {
        public static void NewScene() => GameObject.cena.Clear();

        public static void Start(MonoBehaviour behaviour) =>
            behaviour.GetType().GetMethod("Start", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
    }
}
