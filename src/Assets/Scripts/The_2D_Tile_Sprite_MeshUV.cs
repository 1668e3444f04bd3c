/*
 * Picks tile (SpriteX, SpriteY) of a TileCountX by TileCountY sheet, with row 0 at the top, and
 * writes that tile's four UV corners to this object's MeshFilter mesh; with 8 by 8 tiles, tile (2,
 * 1) starts at (0.25, 0.75).
 */
using System;
using UnityEngine;

[Serializable]
public class The_2D_Tile_Sprite_MeshUV : MonoBehaviour
{
	public float SpriteX;

	public float SpriteY;

	public int TileCountX = 8;

	public int TileCountY = 8;

	public void set_mesh_uv()
	{
		Mesh mesh = ((MeshFilter)GetComponent("MeshFilter")).mesh;
		float w = 1f / TileCountX;
		float h = 1f / TileCountY;
		float left = SpriteX * w;
		float bottom = 1f - (SpriteY + 1f) * h;
		mesh.uv = new Vector2[4]
		{
			new Vector2(left, bottom),
			new Vector2(left + w, bottom),
			new Vector2(left, bottom + h),
			new Vector2(left + w, bottom + h)
		};
	}

	public void Main()
	{
	}
}
