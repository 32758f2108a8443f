// Stand-in for the Unity engine: the log goes to the console, the preferences stay
// in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, string> mValues = new Dictionary<string, string>();

		public static bool HasKey(string key)
		{
			return mValues.ContainsKey(key);
		}

		public static string GetString(string key)
		{
			string value;
			return mValues.TryGetValue(key, out value) ? value : string.Empty;
		}

		public static void SetString(string key, string value)
		{
			mValues[key] = value;
		}
	}
}
