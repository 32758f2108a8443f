// Stand-in for the Unity engine: keys are down only when the host presses them.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		private static HashSet<KeyCode> mDown = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key)
		{
			return mDown.Contains(key);
		}

		// The key reads as down during the next frame only
		public static void PressKey(KeyCode key)
		{
			mDown.Add(key);
		}

		internal static void EndFrame()
		{
			mDown.Clear();
		}
	}
}
