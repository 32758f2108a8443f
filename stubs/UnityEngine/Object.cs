// Stand-in for the Unity engine: the base of everything the engine holds.
// A destroyed object compares equal to null, as in Unity.
using System;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string mName;
		internal bool mDestroyed;

		public virtual string name
		{
			get { return mName; }
			set { mName = value; }
		}

		// Immediate: the object leaves the scene now; destroying a component removes just it.
		public static void Destroy(Object obj)
		{
			if (obj == null)
			{
				return;
			}
			if (obj is GameObject)
			{
				((GameObject)obj).DestroyTree();
			}
			else if (obj is Component && !(obj is Transform))
			{
				Component c = (Component)obj;
				c.gameObject.mComponents.Remove(c);
				c.mDestroyed = true;
			}
		}

		// A live copy of a GameObject: new components of the same types, same public field values
		// (shallow), children cloned too; its active scripts wake at once, as in Unity.
		public static Object Instantiate(Object original)
		{
			GameObject src = (GameObject)original;
			GameObject copy = Clone(src, null);
			copy.name = src.name + "(Clone)";
			foreach (MonoBehaviour mb in copy.GetComponentsInChildren<MonoBehaviour>())
			{
				if (mb.gameObject.activeInHierarchy)
				{
					EngineLoop.Wake(mb);
				}
			}
			return copy;
		}

		private static GameObject Clone(GameObject src, Transform parent)
		{
			GameObject copy = new GameObject(src.name);
			copy.activeSelf = src.activeSelf;
			copy.transform.mParent = parent;
			if (parent != null)
			{
				parent.mChildren.Add(copy.transform);
			}
			copy.transform.localPosition = src.transform.localPosition;
			copy.transform.localScale = src.transform.localScale;
			foreach (Component c in src.mComponents)
			{
				if (c is Transform)
				{
					continue;
				}
				Component n = copy.Attach(c.GetType());
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					if (!f.IsInitOnly)
					{
						f.SetValue(n, f.GetValue(c));
					}
				}
			}
			foreach (Transform child in src.transform.mChildren)
			{
				Clone(child.gameObject, copy.transform);
			}
			return copy;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.mDestroyed;
			bool bNull = (object)b == null || b.mDestroyed;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object o)
		{
			return this == (o as Object);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
