using System.Collections.Generic;

/// <summary>
/// Values handed from one level to the next.
/// </summary>
public static class Params
{
    private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

    public static void Put(string key, object value)
    {
        values[key] = value;
    }

    /// <summary>
    /// The default of T when nothing of type T is saved under key.
    /// </summary>
    public static T Get<T>(string key)
    {
        object value;
        return values.TryGetValue(key, out value) && value is T ? (T)value : default(T);
    }
}
