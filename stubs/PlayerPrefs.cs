// Stand-in for Unity's PlayerPrefs (not Unity): kept in memory for the run.
using System.Collections.Generic;

namespace UnityEngine;

public static class PlayerPrefs {
   private static Dictionary<string, string> values = new Dictionary<string, string>();

   public static void SetString(string key, string value) => values[key] = value;

   public static string GetString(string key, string defaultValue) => values.GetValueOrDefault(key, defaultValue);
}
