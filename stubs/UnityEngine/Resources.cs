// Stand-in for the Unity engine: the art is missing, so every asset is a blank
// placeholder. A prefab is a GameObject outside the scene, named by the path's last part, carrying
// the game's script of that exact name when there is one.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Resources
	{
		private static Dictionary<string, Object> mLoaded = new Dictionary<string, Object>();

		public static Object Load(string path, Type type)
		{
			string key = type.FullName + ":" + path;
			Object asset;
			if (mLoaded.TryGetValue(key, out asset))
			{
				return asset;
			}
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (typeof(AudioClip).IsAssignableFrom(type))
			{
				asset = new AudioClip();
				asset.name = name;
			}
			else
			{
				GameObject prefab = new GameObject(name, false);
				Type script = FindScript(name);
				if (script != null)
				{
					prefab.AddComponent(script);
				}
				asset = prefab;
			}
			mLoaded[key] = asset;
			return asset;
		}

		// Nothing is held that could be freed
		public static void UnloadUnusedAssets()
		{
		}

		private static Type FindScript(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try
				{
					types = a.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					types = e.Types;
				}
				foreach (Type t in types)
				{
					if (t != null && t.Name == name && typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract)
					{
						return t;
					}
				}
			}
			return null;
		}
	}

	public sealed class AudioClip : Object
	{
	}

	// Plays nothing: it only keeps the state that the scripts read
	public sealed class AudioSource : Component
	{
		public AudioClip clip;
		private bool mPlaying;

		public bool isPlaying
		{
			get { return mPlaying && clip != null; }
		}

		public void Play()
		{
			mPlaying = true;
		}

		public void Stop()
		{
			mPlaying = false;
		}
	}
}
