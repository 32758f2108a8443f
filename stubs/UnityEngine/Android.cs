// Stand-in for the Android side (the app's activity, its QQ and WeChat sign-in and
// its billing): each call is printed with its arguments; nothing is signed in or paid.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		// What Call<T> answers, by method name (the host fills it from its settings)
		public static Dictionary<string, object> mAnswers = new Dictionary<string, object>();

		private string mPrefix;

		internal AndroidJavaObject(string prefix)
		{
			mPrefix = prefix;
		}

		public void Call(string methodName, params object[] args)
		{
			Print(methodName, args);
		}

		// Unanswered methods give default(T)
		public T Call<T>(string methodName, params object[] args)
		{
			Print(methodName, args);
			object value;
			if (!mAnswers.TryGetValue(methodName, out value) || value == null)
			{
				return default(T);
			}
			if (value is T)
			{
				return (T)value;
			}
			return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
		}

		protected void Print(string methodName, object[] args)
		{
			string[] parts = new string[args == null ? 0 : args.Length];
			for (int i = 0; i < parts.Length; i++)
			{
				parts[i] = args[i] == null ? "null" : Convert.ToString(args[i], CultureInfo.InvariantCulture);
			}
			Debug.Log("[Android] " + mPrefix + methodName + "(" + string.Join(", ", parts) + ")");
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className + ".")
		{
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Print(methodName, args);
		}

		// Only "currentActivity" is asked for: the app's activity, its calls print without a prefix
		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject(string.Empty);
		}
	}
}
