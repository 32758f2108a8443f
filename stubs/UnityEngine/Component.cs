// Stand-in for the Unity engine: components and the scripts' base class.
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		private GameObject mGameObject;

		public GameObject gameObject
		{
			get { return mGameObject; }
			internal set { mGameObject = value; }
		}

		public override string name
		{
			get { return mGameObject.name; }
			set { mGameObject.name = value; }
		}

		public Transform transform
		{
			get { return mGameObject.transform; }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}

		public T GetComponent<T>()
		{
			return mGameObject.GetComponent<T>();
		}
	}

	// Awake, Start, Update and LateUpdate are called by EngineLoop when a script declares them.
	public class MonoBehaviour : Component
	{
		internal bool mAwoken;
		internal bool mStarted;

		// Runs at once to the first yield, then goes on with the frames (EngineLoop)
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine(this, routine);
			EngineLoop.mCoroutines.Add(co);
			co.Step();
			return co;
		}
	}
}
