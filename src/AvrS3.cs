/*
 * Provides one lazily created MonoBehaviour host and a set of static helpers that push the text of
 * every constant path in ResourcePaths through a string transform. CoroutineManager keeps a single
 * shared instance, and every accessor creates it on first use and then returns that same object,
 * so only the first caller's GameObject name sticks. PayloadDecoder loads each path as a
 * TextAsset, hands its text to a DecodeHandler, and can write the result back under the Resources
 * folder. TripleDesCodec does the encryption and decryption with keys from IdsSetting.Instance,
 * and a SimpleJSON parse decides whether text is treated as plain JSON or as ciphertext.
 */
using System;
using System.Linq;
using System.IO;
using System.Collections;
using System.Linq.Expressions;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Component whose only role here is to be a single shared host object; all thirty-one accessors
/// (thirty methods plus the Instance property) repeat the same lazy-create pattern and differ only
/// in the name they give the GameObject.
/// </summary>
public class CoroutineManager : MonoBehaviour
{
    /// <summary>
    /// The one shared instance behind every accessor. Unity's overloaded == treats a destroyed
    /// component as null, so once the host GameObject is destroyed, the next accessor call builds a
    /// new one.
    /// </summary>
    private static CoroutineManager instance;

    /// <summary>
    /// Returns the shared host and creates it on the first call. The name assigned here takes
    /// effect only if this method is the one that creates the instance; if Instance or another
    /// GetOrCreateHost method ran first, the existing object keeps its earlier name.
    /// </summary>
    public static CoroutineManager GetOrCreateHost01()
    {
        if (instance == null)
        {
            var go = new GameObject();
            // From here on the field holds the component just attached to the new GameObject, so
            // later null checks in any accessor see it and skip creation.
            instance = go.AddComponent<CoroutineManager>();
            go.name = "SUCCESS_VALIDATION";
        }

        return instance;
    }

    public static CoroutineManager GetOrCreateHost02()
    {
        if (instance == null)
        {
            var go = new GameObject();
            instance = go.AddComponent<CoroutineManager>();
            go.name = @"\\";
        }

        return instance;
    }

    public static CoroutineManager GetOrCreateHost03()
    {
        if (instance == null)
        {
            var go = new GameObject();
            instance = go.AddComponent<CoroutineManager>();
            go.name = " not found. Skipping.";
        }

        return instance;
    }

    public static CoroutineManager GetOrCreateHost04()
    {
        if (instance == null)
        {
            var go = new GameObject();
            instance = go.AddComponent<CoroutineManager>();
            go.name = "restoring slot settings";
        }

        return instance;
    }

    public static CoroutineManager GetOrCreateHost05()
    {
        if (instance == null)
        {
            var go = new GameObject();
            instance = go.AddComponent<CoroutineManager>();
            go.name = "More than one refence to comparer found. This shouldn't happen";
        }

        return instance;
    }

    public static CoroutineManager GetOrCreateHost06()
    {
        if (instance == null)
        {
            var go = new GameObject();
            instance = go.AddComponent<CoroutineManager>();
            go.name = "app";
        }

        return instance;
    }

    public static CoroutineManager GetOrCreateHost07()
    {
        if (instance == null)
        {
            var go = new GameObject();
            instance = go.AddComponent<CoroutineManager>();
            go.name = "strobotnik.com";
        }

        return instance;
    }

    public static CoroutineManager GetOrCreateHost08()
    {
        if (instance == null)
        {
            var go = new GameObject();
            instance = go.AddComponent<CoroutineManager>();
            go.name = "url";
        }

        return instance;
    }

    public static CoroutineManager GetOrCreateHost09()
    {
        if (instance == null)
        {
            var go = new GameObject();
            instance = go.AddComponent<CoroutineManager>();
            go.name = "\n";
        }

        return instance;
    }

    /// <summary>
    /// Property form of the same lazy creation, naming the host after the class. As with the
    /// methods, that name is used only when this getter is the first to create the instance.
    /// </summary>
    public static CoroutineManager Instance
    {
        get
        {
            if (instance == null)
            {
                var go = new GameObject();
                instance = go.AddComponent<CoroutineManager>();
                go.name = "CoroutineManager";
            }

            return instance;
        }
    }

    /// <summary>
    /// Same pattern as GetOrCreateHost01. The host's name depends only on call order: calling this
    /// method first and then Instance leaves the object with the name set here.
    /// </summary>
    public static CoroutineManager GetOrCreateHost10()
    {
        if (instance == null)
        {
            var go = new GameObject();
            instance = go.AddComponent<CoroutineManager>();
            go.name = "count";
        }

        return instance;
    }

    public static CoroutineManager GetOrCreateHost11()
    {
        if (instance == null)
        {
            var go = new GameObject();
            instance = go.AddComponent<CoroutineManager>();
            go.name = "It is Real";
        }

        return instance;
    }

    public static CoroutineManager GetOrCreateHost12()
    {
        if (instance == null)
        {
            var go = new GameObject();
            instance = go.AddComponent<CoroutineManager>();
            go.name = "Time: {0}";
        }

        return instance;
    }

    public static CoroutineManager GetOrCreateHost13()
    {
        if (instance == null)
        {
            var go = new GameObject();
            instance = go.AddComponent<CoroutineManager>();
            go.name = ".";
        }

        return instance;
    }

    public static CoroutineManager GetOrCreateHost14()
    {
        if (instance == null)
        {
            var go = new GameObject();
            instance = go.AddComponent<CoroutineManager>();
            go.name = @"\\";
        }

        return instance;
    }

    public static CoroutineManager GetOrCreateHost15()
    {
        if (instance == null)
        {
            var go = new GameObject();
            instance = go.AddComponent<CoroutineManager>();
            go.name = "Strobotnik InternetReachabilityVerifier for Unity";
        }

        return instance;
    }

    public static CoroutineManager GetOrCreateHost16()
    {
        if (instance == null)
        {
            var go = new GameObject();
            instance = go.AddComponent<CoroutineManager>();
            go.name = "com.yandex.metrica.PreloadInfo";
        }

        return instance;
    }

    public static CoroutineManager GetOrCreateHost17()
    {
        if (instance == null)
        {
            var go = new GameObject();
            instance = go.AddComponent<CoroutineManager>();
            go.name = "reached max depth!";
        }

        return instance;
    }

    /// <summary>
    /// Accessors 09, 18, 19 and 29 assign the same name, and 02 and 14 share another, so within
    /// each group they are interchangeable.
    /// </summary>
    public static CoroutineManager GetOrCreateHost18()
    {
        if (instance == null)
        {
            var go = new GameObject();
            instance = go.AddComponent<CoroutineManager>();
            go.name = "\n";
        }

        return instance;
    }

    public static CoroutineManager GetOrCreateHost19()
    {
        if (instance == null)
        {
            var go = new GameObject();
            instance = go.AddComponent<CoroutineManager>();
            go.name = "\n";
        }

        return instance;
    }

    public static CoroutineManager GetOrCreateHost20()
    {
        if (instance == null)
        {
            var go = new GameObject();
            instance = go.AddComponent<CoroutineManager>();
            go.name = "/Resources/Shit/";
        }

        return instance;
    }

    public static CoroutineManager GetOrCreateHost21()
    {
        if (instance == null)
        {
            var go = new GameObject();
            instance = go.AddComponent<CoroutineManager>();
            go.name = "[CheckURL] start check";
        }

        return instance;
    }

    public static CoroutineManager GetOrCreateHost22()
    {
        if (instance == null)
        {
            var go = new GameObject();
            instance = go.AddComponent<CoroutineManager>();
            go.name = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
        }

        return instance;
    }

    public static CoroutineManager GetOrCreateHost23()
    {
        if (instance == null)
        {
            var go = new GameObject();
            instance = go.AddComponent<CoroutineManager>();
            go.name = "k";
        }

        return instance;
    }

    public static CoroutineManager GetOrCreateHost24()
    {
        if (instance == null)
        {
            var go = new GameObject();
            instance = go.AddComponent<CoroutineManager>();
            go.name = ":";
        }

        return instance;
    }

    public static CoroutineManager GetOrCreateHost25()
    {
        if (instance == null)
        {
            var go = new GameObject();
            instance = go.AddComponent<CoroutineManager>();
            go.name = "setSessionTimeout";
        }

        return instance;
    }

    public static CoroutineManager GetOrCreateHost26()
    {
        if (instance == null)
        {
            var go = new GameObject();
            instance = go.AddComponent<CoroutineManager>();
            go.name = "_credits";
        }

        return instance;
    }

    public static CoroutineManager GetOrCreateHost27()
    {
        if (instance == null)
        {
            var go = new GameObject();
            instance = go.AddComponent<CoroutineManager>();
            go.name = ") paid: ";
        }

        return instance;
    }

    public static CoroutineManager GetOrCreateHost28()
    {
        if (instance == null)
        {
            var go = new GameObject();
            instance = go.AddComponent<CoroutineManager>();
            go.name = "<!--This file represents the results of running a test suite-->";
        }

        return instance;
    }

    public static CoroutineManager GetOrCreateHost29()
    {
        if (instance == null)
        {
            var go = new GameObject();
            instance = go.AddComponent<CoroutineManager>();
            go.name = "\n";
        }

        return instance;
    }

    public static CoroutineManager GetOrCreateHost30()
    {
        if (instance == null)
        {
            var go = new GameObject();
            instance = go.AddComponent<CoroutineManager>();
            go.name = "Target";
        }

        return instance;
    }
}



/// <summary>
/// Static helper that transforms every constant path in ResourcePaths. ProcessResources and
/// ProcessJsonResources run the load, transform and write loop, and the public methods only choose
/// a handler and whether to write.
/// </summary>
public class PayloadDecoder
{
    /// <summary>
    /// Transform applied to one resource's full text; its return value is what gets written when
    /// writing is enabled.
    /// </summary>
    public delegate string DecodeHandler(string text);

    /// <summary>
    /// Root folder for written files, set once by the static constructor. It ends with a slash, so
    /// the constant value can be appended directly.
    /// </summary>
    private static string resourcesPath;

    /// <summary>
    /// Lazily created handler wrapping DecodeIfEncrypted, shared by PreviewDecodedAll,
    /// PreviewDecodedAllAlt, ExportJsonFiles and ScanJsonFiles so they reuse one delegate instance.
    /// </summary>
    private static DecodeHandler cachedDecoder;

    /// <summary>
    /// Writes every loaded resource as a .json file under resourcesPath. DecodeIfEncrypted applies
    /// the opposite rule with the same KeyForData key.
    /// </summary>
    public static void EncryptAndWriteAll()
    {
        DecodeHandler handler;
        // Text that SimpleJSON reports as null is written back unchanged. Any other text is
        // encrypted with KeyForData before writing.
        handler = new DecodeHandler(delegate (string text)
        {
            string result = string.Empty;
            SimpleJSON.JSONNode parsed = SimpleJSON.JSON.Parse(text);
            if (parsed.IsNull)
            {
                result = text;
            }
            else
            {
                result = TripleDesCodec.EncryptText(text.ToString(), IdsSetting.Instance.KeyForData);
            }
            return result;
        });
        // With writeFiles true, each result creates or replaces resourcesPath + constant value +
        // ".json".
        ProcessJsonResources(handler, true);
    }

    /// <summary>
    /// Loads each ResourcePaths constant with Resources.Load, passes the TextAsset's text to
    /// handler and, if writeFiles is set, writes the returned string to resourcesPath plus the
    /// constant value plus the fixed suffix on the write line. For a constant "cfg/items" the
    /// target is resourcesPath + "cfg/items" followed by that suffix. Paths that load nothing, or
    /// that load something other than a TextAsset, are skipped without calling handler.
    /// </summary>
    private static void ProcessResources(DecodeHandler handler, bool writeFiles = true)
    {
        FieldInfo[] array = GetConstantFields(typeof(ResourcePaths));
        FieldInfo[] array2 = array;
        foreach (FieldInfo fieldInfo in array2)
        {
			// GetRawConstantValue returns the literal itself, so a non-string constant is used as
			// a path through its ToString form.
			UnityEngine.TextAsset textAsset = UnityEngine.Resources.Load(fieldInfo.GetRawConstantValue().ToString()) as UnityEngine.TextAsset;
            // The as cast yields null both for a missing path and for a non-TextAsset, so this one
            // guard covers both cases.
            if (textAsset == null)
            {
                continue;
            }
            // TextAsset.ToString returns the asset's text content, which is what the handler
            // receives.
            string text = handler(textAsset.ToString());
			if (writeFiles)
			{
				// File.WriteAllText replaces any existing file. A constant that contains
				// subfolders needs those folders to exist, or the write throws and ends the loop.
				System.IO.File.WriteAllText(resourcesPath + fieldInfo.GetRawConstantValue() + "CountLoginCasino", text);
			}
        }
    }

    /// <summary>
    /// Runs DecodeIfEncrypted over every resource without writing, so the only effects are the
    /// decryption work and any exception it throws, which propagates out of the loop.
    /// </summary>
    public static void PreviewDecodedAll()
    {
        if (cachedDecoder == null)
        {
            cachedDecoder = new DecodeHandler(DecodeIfEncrypted);
        }
        DecodeHandler handler = cachedDecoder;
        ProcessResources(handler, false);
    }

    /// <summary>
    /// Writes every resource back unchanged with the non-.json suffix while recording whether
    /// SimpleJSON reports its text as null. Each handler call overwrites state.passed, so the
    /// return value reflects only the last asset loaded; with no loadable assets it stays false.
    /// </summary>
    public static bool WriteAndVerify()
    {
        DecodeHandler handler;
        ValidationState state = new ValidationState();
        state.passed = false;
        // The handler is a bound instance method, so every call during the loop shares the one
        // state object created above.
        handler = new DecodeHandler(state.CheckCandidate09);
        ProcessResources(handler);
        return state.passed;
    }

    /// <summary>
    /// Same loop as ProcessResources; the only difference is the ".json" suffix used when writing.
    /// </summary>
    private static void ProcessJsonResources(DecodeHandler handler, bool writeFiles = true)
    {
        FieldInfo[] array = GetConstantFields(typeof(ResourcePaths));
        foreach (FieldInfo fieldInfo in array)
        {
			UnityEngine.TextAsset textAsset = UnityEngine.Resources.Load(fieldInfo.GetRawConstantValue().ToString()) as UnityEngine.TextAsset;
            if (textAsset == null)
            {
                continue;
            }
            string text = handler(textAsset.ToString());
			if (writeFiles)
			{
				System.IO.File.WriteAllText(resourcesPath + fieldInfo.GetRawConstantValue() + ".json", text);
			}
        }
    }

    /// <summary>
    /// Returns true when SimpleJSON reports the last loaded resource's text as null, and false when
    /// no resource loads; nothing is written.
    /// </summary>
    public static bool CheckAllEntries()
    {
        DecodeHandler handler;
        ValidationState state = new ValidationState();
        state.passed = false;
        handler = new DecodeHandler(state.CheckCandidate07);
        ProcessJsonResources(handler, false);
        return state.passed;
    }

    /// <summary>
    /// Collects the public static const fields of type, including inherited ones through
    /// FlattenHierarchy. Returns an empty array if there are none.
    /// </summary>
    private static FieldInfo[] GetConstantFields(Type type)
    {
        System.Collections.ArrayList arrayList = new ArrayList();
        FieldInfo[] array = type.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
        foreach (FieldInfo fieldInfo in array)
        {
            // IsLiteral with !IsInitOnly picks const fields and leaves out static readonly ones,
            // whose values GetRawConstantValue could not supply.
            if (fieldInfo.IsLiteral && !fieldInfo.IsInitOnly)
            {
                arrayList.Add(fieldInfo);
            }
        }
        // ToArray(typeof(FieldInfo)) builds a typed array, which is what makes this cast valid.
        return (FieldInfo[])arrayList.ToArray(typeof(FieldInfo));
    }

    /// <summary>
    /// Decrypts with KeyConfig; gives the same result as DecodeWithSecondaryKey.
    /// </summary>
    public static string DecodeConfigValue(string text)
    {
        return TripleDesCodec.DecryptUserProfile(text, IdsSetting.Instance.KeyConfig);
    }

    /// <summary>
    /// Starts with passed set to true, so with no loadable resources the result is true, unlike
    /// WriteAndVerify and CheckAllEntries, which start false. Otherwise the last loaded asset
    /// decides, as in the other checks.
    /// </summary>
    public static bool CheckAllKeys()
    {
        DecodeHandler handler;
        ValidationState state = new ValidationState();
        state.passed = true;
        handler = new DecodeHandler(state.CheckCandidate04);
        ProcessResources(handler, false);
        return state.passed;
    }

    /// <summary>
    /// Mirror of the rule in EncryptAndWriteAll. Text SimpleJSON reports as non-null is returned as
    /// is, and only text it reports as null is decrypted with KeyForData.
    /// </summary>
    public static string DecodeIfEncrypted(string text)
    {
        string result = string.Empty;
        SimpleJSON.JSONNode parsed = SimpleJSON.JSON.Parse(text);
        if (!parsed.IsNull)
        {
            result = text;
        }
        else
        {
            result = TripleDesCodec.DecryptUserProfile(text.ToString(), IdsSetting.Instance.KeyForData);
        }
        return result;
    }

    /// <summary>
    /// Decodes each resource through DecodeIfEncrypted and writes the results to the same .json
    /// paths that EncryptAndWriteAll uses.
    /// </summary>
    public static void ExportJsonFiles()
    {
        if (cachedDecoder == null)
        {
            cachedDecoder = new DecodeHandler(DecodeIfEncrypted);
        }
        DecodeHandler handler = cachedDecoder;
        ProcessJsonResources(handler, true);
    }

    /// <summary>
    /// Runs before the first use of any static member, so resourcesPath is set before either
    /// processing loop builds a file path.
    /// </summary>
    static PayloadDecoder()
    {
        resourcesPath = UnityEngine.Application.dataPath + "/Resources/";
    }

    /// <summary>
    /// Unlike DecodeIfEncrypted, it does no SimpleJSON check first, so plain JSON input is also
    /// passed to the decryptor.
    /// </summary>
    public static string DecodeForData(string text)
    {
        return TripleDesCodec.DecryptUserProfile(text, IdsSetting.Instance.KeyForData);
    }

    /// <summary>
    /// Same as PreviewDecodedAll: it uses the same cached handler and the same loop, and writes
    /// nothing.
    /// </summary>
    public static void PreviewDecodedAllAlt()
    {
        if (cachedDecoder == null)
        {
            cachedDecoder = new DecodeHandler(DecodeIfEncrypted);
        }
        DecodeHandler handler = cachedDecoder;
        ProcessResources(handler, false);
    }

    public static string DecodeWithSecondaryKey(string text)
    {
        // Uses DecryptUserProfile and KeyConfig from IdsSetting.Instance, not the KeyForData
        // path used by DecodeForData.
        return TripleDesCodec.DecryptUserProfile(text, IdsSetting.Instance.KeyConfig);
    }

    /// <summary>
    /// Runs DecodeIfEncrypted over the resources through the .json loop without writing; as in the
    /// other no-write runs, any exception propagates out.
    /// </summary>
    public static void ScanJsonFiles()
    {
        if (cachedDecoder == null)
        {
            cachedDecoder = new DecodeHandler(DecodeIfEncrypted);
        }
        DecodeHandler handler = cachedDecoder;
        ProcessJsonResources(handler, false);
    }

	/// <summary>
	/// Holds one check result. Each check method overwrites passed on every call instead of
	/// combining results, so after assets A and then B the final value is B's.
	/// </summary>
	private sealed class ValidationState
	{
		public bool passed;

		/// <summary>
		/// Returns its input unchanged, so when the loop writes, the files keep their original
		/// text.
		/// </summary>
		internal string CheckCandidate04(string text)
		{
			string result = string.Empty;
			SimpleJSON.JSONNode parsed = SimpleJSON.JSON.Parse(text);
			passed = parsed.IsNull;
			return text;
		}

		internal string CheckCandidate07(string text)
		{
			string result = string.Empty;
			SimpleJSON.JSONNode parsed = SimpleJSON.JSON.Parse(text);
			passed = parsed.IsNull;
			return text;
		}

		internal string CheckCandidate09(string text)
		{
			string result = string.Empty;
			SimpleJSON.JSONNode parsed = SimpleJSON.JSON.Parse(text);
			passed = parsed.IsNull;
			return text;
		}
	}

}
