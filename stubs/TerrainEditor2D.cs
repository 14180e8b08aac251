// Stand-in for the outside 2D terrain asset, with only the members TerraGen calls. It shapes the
// top line of a terrain and hands it to the object's EdgeCollider2D; nothing is drawn, so the
// materials and cap settings are only kept.
using System;
using UnityEngine;

public class TerrainEditor2D : MonoBehaviour
{
	public int Width;
	public float Height;
	public float RndAmplitude;
	public int RndHillsCount;
	public float RndHeight;
	public Material MainMaterial;
	public Material CapMaterial;
	public int TextureSize;
	public float CapHeight;
	public float CapOffset;
	public bool CreateCap;
	// Each call makes a new array, so a copy made by Instantiate keeps its own shape.
	Vector2[] topPoints;

	public static GameObject InstantiateTerrain2D (Vector3 position)
	{
		GameObject terrain = new GameObject("Terrain2D");
		terrain.transform.position = position;
		terrain.AddComponent<TerrainEditor2D>();
		terrain.AddComponent<EdgeCollider2D>();
		return terrain;
	}

	/// <summary>
	/// Width + 1 top points one unit apart, flat at Height.
	/// </summary>
	public void CreateTerrain ()
	{
		topPoints = new Vector2[Width + 1];
		for (int i = 0; i <= Width; i++)
			topPoints[i] = new Vector2(i, Height);
	}

	/// <summary>
	/// Redraws the heights as RndHillsCount smooth hills of RndAmplitude around RndHeight.
	/// </summary>
	public void RandomizeTerrain ()
	{
		float phase = UnityEngine.Random.Range(0f, 2 * (float)Math.PI);
		topPoints = Array.ConvertAll(topPoints, p => new Vector2(p.x, RndHeight + RndAmplitude * (float)Math.Sin(phase + 2 * Math.PI * RndHillsCount * p.x / Width)));
	}

	/// <summary>
	/// The same, shifted so that the first point meets start, in world space.
	/// </summary>
	public void RandomizeTerrain (Vector3 start)
	{
		RandomizeTerrain();
		Vector2 shift = (Vector2)start - (Vector2)transform.position - topPoints[0];
		topPoints = Array.ConvertAll(topPoints, p => p + shift);
	}

	public void UpdateCollider ()
	{
		GetComponent<EdgeCollider2D>().points = topPoints;
	}

	public Vector3 GetLastVertexPoint ()
	{
		return transform.position + (Vector3)topPoints[topPoints.Length - 1];
	}
}
