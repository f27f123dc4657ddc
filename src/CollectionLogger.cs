using System;
using System.Collections.Generic;
using UnityEngine;

public class CollectionLogger
{
    public static void LogDictionaryEntries<T1, T2>(object source)
    {
        // Source must be exactly a Dictionary<T1, T2>; otherwise `as` yields null and the loop
        // throws.
        var dictionary = source as Dictionary<T1, T2>;
        foreach (var entry in dictionary)
            Debug.LogError(entry.Key + " " + entry.Value);
    }

    public static void ForEachInvoke<T1>(object source, Action<T1> callback)
    {
        // Source must be a List<T1>, or list is null here.
        var list = source as List<T1>;
        list.ForEach(item => callback(item));
    }

    public static void LogListItems<T1>(object source)
    {
        var list = source as List<T1>;
        list.ForEach(item => Debug.LogError(item));
    }
}
