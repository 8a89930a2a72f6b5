/*
 * Works around JsonUtility's lack of top-level array support by routing lists through a private
 * serializable wrapper whose Items field holds the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class JsonHelper
{
    public static List<T> FromJson<T>(string json)
    {
        // A raw array such as [1,2] becomes { "Items": [1,2]} so it parses as the wrapper object.
        string newJson = "{ \"Items\": " + json + "}";
        Wrapper<T> wrapper = JsonUtility.FromJson<Wrapper<T>>(newJson);
        return wrapper.Items;
    }

    public static List<T> FromWorldMapJson<T>(string _json)
    {
        Wrapper<T> ret = JsonUtility.FromJson<Wrapper<T>>(_json);
        return ret.Items;
    }

    public static string ToJson<T>(List<T> array)
    {
        Wrapper<T> wrapper = new Wrapper<T>();
        wrapper.Items = array;

        return JsonUtility.ToJson(wrapper);
    }

    [System.Serializable]
    private class Wrapper<T>
    {
        public List<T> Items;
    }
}
