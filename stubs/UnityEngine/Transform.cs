// Stand-in for the Unity engine: Transform and RectTransform (parent/children, names, placement).
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Nothing here rotates or scales, so a world position is the sum of the local positions up the parents.</summary>
	public class Transform : Component
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		internal Vector3 m_LocalPosition = Vector3.zero;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;
		/// <summary>
		/// A plain field in this stub, not derived from localRotation or the parents as in Unity.
		/// </summary>
		public Quaternion rotation;
		public int childCount { get { return m_Children.Count; } }
		public Transform GetChild(int index) { return m_Children[index]; }

		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent(value, true); }
		}
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if(ReferenceEquals(p, m_Parent)) return;
			for(Transform t = p; t != null; t = t.m_Parent)
				if(ReferenceEquals(t, this)) { Debug.LogError("Cannot make " + name + " a child of itself"); return; }
			Vector3 pos = position;
			if(m_Parent != null) m_Parent.m_Children.Remove(this);
			m_Parent = p;
			if(p != null) p.m_Children.Add(this);
			if(worldPositionStays) position = pos;
			EngineLoop.RefreshHierarchy(m_GameObject);
		}


		public void SetAsLastSibling()
		{
			if(m_Parent == null) return;
			m_Parent.m_Children.Remove(this);
			m_Parent.m_Children.Add(this);
		}

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }

		public Vector3 position
		{
			get { return m_Parent == null ? m_LocalPosition : m_Parent.position + m_LocalPosition; }
			set { m_LocalPosition = m_Parent == null ? value : value - m_Parent.position; }
		}

		internal virtual void CopyPlacementTo(Transform t) { t.m_LocalPosition = m_LocalPosition; t.localScale = localScale; }
	}

	/// <summary>The Transform of a UI object: its size, kept as state, centred on its position.</summary>
	public sealed class RectTransform : Transform
	{
		public enum Axis { Horizontal = 0, Vertical = 1 }
		public Vector2 sizeDelta = new Vector2(100f, 100f);
		/// <summary>
		/// Sets sizeDelta directly in this stub; in Unity the size follows the anchors and equals
		/// sizeDelta only when they meet at one point.
		/// </summary>
		public void SetSizeWithCurrentAnchors(Axis axis, float size)
		{
			if(axis == Axis.Horizontal) sizeDelta = new Vector2(size, sizeDelta.y);
			else sizeDelta = new Vector2(sizeDelta.x, size);
		}

		public Rect rect { get { return new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y); } }

		internal override void CopyPlacementTo(Transform t)
		{
			base.CopyPlacementTo(t);
			RectTransform r = t as RectTransform;
			if(r != null) r.sizeDelta = sizeDelta;
		}
	}
}
