// Part of the Unity stand-in: mesh effects, the vertex helper and the grid layout; nothing is drawn or laid out.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	// The vertices and triangles of a UI mesh.
	public class VertexHelper
	{
		readonly List<UIVertex> verts = new List<UIVertex>();
		readonly List<int> indices = new List<int>();

		public int currentVertCount { get { return verts.Count; } }

		public void Clear() { verts.Clear(); indices.Clear(); }

		public void AddVert(UIVertex v) { verts.Add(v); }

		public void AddTriangle(int idx0, int idx1, int idx2) { indices.Add(idx0); indices.Add(idx1); indices.Add(idx2); }

		// The mesh as a triangle list: three vertices per triangle.
		public void GetUIVertexStream(List<UIVertex> stream)
		{
			stream.Clear();
			foreach (int i in indices) stream.Add(verts[i]);
		}
	}

	public abstract class BaseMeshEffect : UIBehaviour
	{
		public abstract void ModifyMesh(VertexHelper vh);
	}

	public class Outline : BaseMeshEffect
	{
		public override void ModifyMesh(VertexHelper vh) { }
	}

	public class GridLayoutGroup : UIBehaviour
	{
		[SerializeField] Vector2 m_CellSize = new Vector2(100f, 100f);

		public Vector2 cellSize { get { return m_CellSize; } set { m_CellSize = value; } }
	}
}
