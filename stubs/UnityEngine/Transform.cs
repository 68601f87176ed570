// Stands in for UnityEngine.Transform and UnityEngine.RectTransform: the hierarchy and plainly stored positions, rotations, scales and rect values.
using System;
using System.Collections;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPos;
		Vector3 localEuler;
		Vector3 scale = Vector3.one;

		internal Transform() { }

		// ---- hierarchy
		public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }
		public int childCount { get { return children.Count; } }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == parentTransform) return;
			Vector3 worldPos = position;
			Vector3 worldEuler = eulerAngles;
			bool wasActive = go.activeInHierarchy;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = p;
			if (p != null)
			{
				p.children.Add(this);
				if (!go.isAsset) go.SetSceneTree(p.go.scene);
			}
			if (worldPositionStays) { position = worldPos; eulerAngles = worldEuler; }
			bool isActive = go.activeInHierarchy;
			if (!go.isAsset && wasActive != isActive)
			{
				if (isActive) Runtime.Activate(go); else Runtime.Deactivate(go);
			}
		}

		public Transform GetChild(int index)
		{
			// A placeholder makes up blank children until the index exists, where Unity throws for
			// an index past the last child.
			if (go.isPlaceholder)
				while (children.Count <= index) Runtime.MakePlaceholderChild(this, "Child" + children.Count);
			if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
			return children[index];
		}

		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (c.name == part) { next = c; break; }
				if (next == null)
				{
					// Below a placeholder a missing name is made as a new child, where Unity's
					// Find returns null.
					if (!t.go.isPlaceholder) return null;
					next = Runtime.MakePlaceholderChild(t, part);
				}
				t = next;
			}
			return t;
		}

		public int GetSiblingIndex() { return parentTransform == null ? Runtime.RootIndex(this) : parentTransform.children.IndexOf(this); }
		public void SetSiblingIndex(int index)
		{
			// A root keeps its place here, while Unity reorders root objects within the scene.
			if (parentTransform == null) return;
			List<Transform> list = parentTransform.children;
			list.Remove(this);
			list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
		}
		public void SetAsFirstSibling() { SetSiblingIndex(0); }
		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		// ---- plain stored values: world = parent's world + local (no rotation or scale applied to positions)
		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Vector3 position
		{
			get { return parentTransform == null ? localPos : parentTransform.position + localPos; }
			set { localPos = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Vector3 localEulerAngles { get { return localEuler; } set { localEuler = Normalize(value); } }
		public Vector3 eulerAngles
		{
			// Parent and child Euler angles add per axis here, while Unity composes the rotations,
			// which agrees only for turns about one shared axis.
			get { return parentTransform == null ? localEuler : Normalize(parentTransform.eulerAngles + localEuler); }
			set { localEuler = Normalize(parentTransform == null ? value : value - parentTransform.eulerAngles); }
		}
		public Quaternion localRotation { get { return Quaternion.Euler(localEuler); } set { localEuler = Normalize(value.eulerAngles); } }
		public Quaternion rotation { get { return Quaternion.Euler(eulerAngles); } set { eulerAngles = value.eulerAngles; } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }
		public Vector3 lossyScale { get { return parentTransform == null ? scale : Vector3.Scale(parentTransform.lossyScale, scale); } }

		static Vector3 Normalize(Vector3 e) { return new Vector3(Mathf.Repeat(e.x, 360f), Mathf.Repeat(e.y, 360f), Mathf.Repeat(e.z, 360f)); }

		internal void CopyFrom(Transform o) { localPos = o.localPos; localEuler = o.localEuler; scale = o.scale; }
	}

	public sealed class RectTransform : Transform
	{
		public Vector2 anchoredPosition { get; set; }
		public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 offsetMin
		{
			get { return anchoredPosition - Vector2.Scale(sizeDelta, pivot); }
			set { Vector2 d = value - offsetMin; sizeDelta -= d; anchoredPosition += Vector2.Scale(d, Vector2.one - pivot); }
		}
		public Vector2 offsetMax
		{
			get { return anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - pivot); }
			set { Vector2 d = value - offsetMax; sizeDelta += d; anchoredPosition += Vector2.Scale(d, pivot); }
		}
		/// <summary>
		/// Size is sizeDelta alone, without the anchor spread over the parent that Unity adds.
		/// </summary>
		public Rect rect { get { Vector2 s = sizeDelta; return new Rect(-pivot.x * s.x, -pivot.y * s.y, s.x, s.y); } }

		internal void CopyRectFrom(RectTransform o)
		{
			CopyFrom(o);
			anchoredPosition = o.anchoredPosition; sizeDelta = o.sizeDelta; pivot = o.pivot; anchorMin = o.anchorMin; anchorMax = o.anchorMax;
		}
	}

	public class UnityException : Exception
	{
		public UnityException() { }
		public UnityException(string message) : base(message) { }
	}
}
