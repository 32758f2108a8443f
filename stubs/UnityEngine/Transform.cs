// Stand-in for the Unity engine: position and scale in a parent chain (no rotation).
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Transform : Component
	{
		internal Transform mParent;
		internal List<Transform> mChildren = new List<Transform>();

		public Vector3 localPosition = Vector3.zero;
		public Vector3 localScale = Vector3.one;

		// Setting it keeps the world position and scale, as Unity does
		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 pos = position;
				Vector3 scale = lossyScale;
				if (mParent != null)
				{
					mParent.mChildren.Remove(this);
				}
				mParent = value;
				if (mParent != null)
				{
					mParent.mChildren.Add(this);
				}
				Vector3 ps = ParentScale();
				localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
				position = pos;
			}
		}

		// World position: the parents' positions and scales applied in turn
		public Vector3 position
		{
			get
			{
				if (mParent == null)
				{
					return localPosition;
				}
				Vector3 p = mParent.position;
				Vector3 s = mParent.lossyScale;
				return new Vector3(p.x + s.x * localPosition.x, p.y + s.y * localPosition.y, p.z + s.z * localPosition.z);
			}
			set
			{
				if (mParent == null)
				{
					localPosition = value;
					return;
				}
				Vector3 p = mParent.position;
				Vector3 s = mParent.lossyScale;
				localPosition = new Vector3((value.x - p.x) / s.x, (value.y - p.y) / s.y, (value.z - p.z) / s.z);
			}
		}

		internal Vector3 lossyScale
		{
			get
			{
				Vector3 ps = ParentScale();
				return new Vector3(ps.x * localScale.x, ps.y * localScale.y, ps.z * localScale.z);
			}
		}

		private Vector3 ParentScale()
		{
			return mParent == null ? Vector3.one : mParent.lossyScale;
		}
	}
}
