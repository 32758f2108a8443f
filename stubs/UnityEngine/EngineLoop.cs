// Stand-in for the Unity engine: the frame loop that the host drives, and coroutines.
// Not thread-safe: only the thread that runs the frames touches the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal static List<Coroutine> mCoroutines = new List<Coroutine>();
		internal static Stopwatch mClock = Stopwatch.StartNew();
		internal static int mFrame;

		private static Dictionary<string, MethodInfo> mMethods = new Dictionary<string, MethodInfo>();

		// One frame: Awake then Start for scripts not yet started, Update, LateUpdate, coroutines
		public static void RunFrame()
		{
			mFrame++;
			List<MonoBehaviour> fresh = Scripts(false);
			foreach (MonoBehaviour mb in fresh)
			{
				if (mb != null && !mb.mAwoken)
				{
					Wake(mb);
				}
			}
			foreach (MonoBehaviour mb in fresh)
			{
				if (mb != null && mb.gameObject.activeInHierarchy)
				{
					mb.mStarted = true;
					Call(mb, "Start");
				}
			}
			foreach (MonoBehaviour mb in Scripts(true))
			{
				if (mb != null && mb.gameObject.activeInHierarchy)
				{
					Call(mb, "Update");
				}
			}
			foreach (MonoBehaviour mb in Scripts(true))
			{
				if (mb != null && mb.gameObject.activeInHierarchy)
				{
					Call(mb, "LateUpdate");
				}
			}
			foreach (Coroutine co in mCoroutines.ToArray())
			{
				co.Step();
			}
			Input.EndFrame();
		}

		// Frames at about 30 a second, in real time, for that long (at least one)
		public static void Run(float seconds)
		{
			Stopwatch watch = Stopwatch.StartNew();
			do
			{
				long start = watch.ElapsedMilliseconds;
				RunFrame();
				long left = 33 - (watch.ElapsedMilliseconds - start);
				if (left > 0)
				{
					Thread.Sleep((int)left);
				}
			}
			while (watch.Elapsed.TotalSeconds < seconds);
		}

		// Destroys every live object and drops the coroutines (a fresh scene for each test)
		public static void Clear()
		{
			foreach (GameObject go in GameObject.mScene.ToArray())
			{
				if (go.transform.parent == null)
				{
					Object.Destroy(go);
				}
			}
			mCoroutines.Clear();
			Input.EndFrame();
		}

		// Live scripts of active objects: started ones, or those still to start
		private static List<MonoBehaviour> Scripts(bool started)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.mScene.ToArray())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				foreach (Component c in go.mComponents)
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.mStarted == started)
					{
						list.Add(mb);
					}
				}
			}
			return list;
		}

		internal static void Wake(MonoBehaviour mb)
		{
			mb.mAwoken = true;
			Call(mb, "Awake");
		}

		// Calls the script's own method of that name with no parameters, if it has one
		private static void Call(MonoBehaviour mb, string methodName)
		{
			string key = mb.GetType().FullName + "." + methodName;
			MethodInfo m;
			if (!mMethods.TryGetValue(key, out m))
			{
				for (Type t = mb.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					m = t.GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				mMethods[key] = m;
			}
			if (m != null)
			{
				Invoke(mb, m, null);
			}
		}

		// As in Unity, an exception is logged and the frame goes on
		internal static void Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try
			{
				m.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				Fail(e.InnerException);
			}
			catch (Exception e)
			{
				Fail(e);
			}
		}

		internal static void Fail(Exception e)
		{
			Console.Error.WriteLine(e);
		}
	}

	// A running coroutine
	public sealed class Coroutine
	{
		private MonoBehaviour mOwner;
		private IEnumerator mRoutine;
		private object mWait;
		private double mResumeAt;
		private int mFrame = -1;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			mOwner = owner;
			mRoutine = routine;
		}

		internal void Step()
		{
			if (mOwner == null)
			{
				EngineLoop.mCoroutines.Remove(this);
				return;
			}
			// Once a frame; a WaitForSeconds or a WWW holds it until done
			if (mFrame == EngineLoop.mFrame || (mWait is WaitForSeconds && EngineLoop.mClock.Elapsed.TotalSeconds < mResumeAt)
				|| (mWait is WWW && !((WWW)mWait).isDone))
			{
				return;
			}
			mFrame = EngineLoop.mFrame;
			bool more = false;
			try
			{
				more = mRoutine.MoveNext();
			}
			catch (Exception e)
			{
				EngineLoop.Fail(e);
			}
			if (!more)
			{
				EngineLoop.mCoroutines.Remove(this);
				return;
			}
			mWait = mRoutine.Current;
			if (mWait is WaitForSeconds)
			{
				mResumeAt = EngineLoop.mClock.Elapsed.TotalSeconds + ((WaitForSeconds)mWait).mSeconds;
			}
		}
	}

	// Real time, not game time
	public sealed class WaitForSeconds
	{
		internal float mSeconds;

		public WaitForSeconds(float seconds)
		{
			mSeconds = seconds;
		}
	}
}
