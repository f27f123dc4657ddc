// Stand-in for the Flurry and AppMetrica analytics libraries: each session and event is logged.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Analytics
{
    public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject holder = new GameObject(typeof(T).Name);
                    instance = holder.AddComponent<T>();
                    Object.DontDestroyOnLoad(holder);
                }
                return instance;
            }
        }
    }

    public class Flurry : MonoSingleton<Flurry>
    {
        public void StartSession(string apiKeyA, string apiKeyB)
        {
            Debug.Log("[Flurry] session " + apiKeyA + " " + apiKeyB);
        }

        public void LogEvent(string name, Dictionary<string, string> parameters)
        {
            string text = parameters == null ? string.Empty : string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value));
            Debug.Log("[Flurry] event " + name + " {" + text + "}");
        }
    }
}

public class AppMetrica
{
    public static readonly AppMetrica Instance = new AppMetrica();

    public void ReportEvent(string name, Hashtable parameters)
    {
        List<string> pairs = new List<string>();
        if (parameters != null)
        {
            foreach (DictionaryEntry entry in parameters)
            {
                pairs.Add(entry.Key + "=" + entry.Value);
            }
        }
        pairs.Sort(string.CompareOrdinal);
        Debug.Log("[AppMetrica] event " + name + " {" + string.Join(", ", pairs) + "}");
    }
}
