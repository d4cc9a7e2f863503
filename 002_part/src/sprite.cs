/*
 * Builds one textured quad in code and keeps its vertices, UVs and colours in step with the public
 * fields. Awake creates the mesh and hands it to the MeshFilter, so every setter needs Awake to
 * have run before it touches mesh. ExecuteInEditMode makes this happen in the editor too.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(MeshFilter))]
[ExecuteInEditMode]
[RequireComponent(typeof(MeshRenderer))]
public class sprite : MonoBehaviour {
	
	public Color color = new Color(1, 1, 1, 1);
	public Vector2 anchor = new Vector2();
	public Vector2 size = new Vector2();
	public Vector4 uv = new Vector4();
	
	private MeshFilter filter;
	private Mesh mesh;
	
	private Vector3[] vertices = new Vector3[]
	{
		new Vector3(), new Vector3(), new Vector3(), new Vector3()
	};
	
	private Vector2[] uvs = new Vector2[]
	{
		new Vector2(), new Vector2(), new Vector2(), new Vector2()
	};
	
	private Color[] colors = new Color[]
	{
		Color.white, Color.white, Color.white, Color.white
	};
	
	/// <summary>
	/// Two triangles over the vertex order bottom-left, bottom-right, top-left, top-right.
	/// </summary>
	private int[] triangles = new int[]
	{
		2, 1, 0, 2, 3, 1
	};
	
	
	public void SetColor(Color value)
	{
		color = value;
		colors[0] = color;
		colors[1] = color;
		colors[2] = color;
		colors[3] = color;
		mesh.colors = colors;
	}

	public void SetAnchor(Vector2 value)
	{
		anchor = value;
		SetSize (size);
	}
	
	public void SetSize(Vector2 value)
	{
		size = value;
		// Anchor is a fraction of size: anchor (0.5, 0.5) with size (2, 4) gives offsets 1 and 2,
		// so the quad runs from (-1, -2) to (1, 2).
		float halfwidth = anchor.x * size.x;
		float halfheight = anchor.y * size.y;
		vertices[0] = new Vector3(-halfwidth, -halfheight, 0f);
		vertices[1] = new Vector3(value.x - halfwidth, -halfheight, 0f);
		vertices[2] = new Vector3(-halfwidth, value.y - halfheight, 0f);
		vertices[3] = new Vector3(value.x - halfwidth, value.y - halfheight, 0f);
		mesh.vertices = vertices;
		
	}
	
	public void SetUV(Vector4 value)
	{
		uv = value;
		// uv.x and uv.y map to vertex 0, and uv.z and uv.w map to the opposite corner, vertex 3.
		uvs[0] = new Vector2(uv.x, uv.y);
		uvs[1] = new Vector2(uv.z, uv.y);
		uvs[2] = new Vector2(uv.x, uv.w);
		uvs[3] = new Vector2(uv.z, uv.w);
		mesh.uv = uvs;
	}
	
		
	 public void Awake()
	{
		mesh = new Mesh();
		filter = (MeshFilter)GetComponent(typeof(MeshFilter));
		filter.mesh = mesh;
		SetSize(size);
		SetUV(uv);
		SetColor (color);
		// Triangles are set after the four vertices exist, because Unity rejects indices past the
		// current vertex count.
		mesh.triangles = triangles;
		mesh.RecalculateNormals();
	}
	
}
