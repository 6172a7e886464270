/*
 * After each camera render, six corner offsets are computed once from the terrain cell size and
 * the horizon height. They are then added to each cell's X and Z to build that cell's outline as
 * immediate-mode GL lines drawn with a single material.
 */
using System;
using MelneLor;
using QKSDKUtils;
using UnityEngine;

/// <summary>
/// Debug overlay that draws a hex outline for every battlefield grid cell after the camera renders.
/// Cells where IsOccupied is set are red and the others green.
/// </summary>
internal class MapGridRender : MonoBehaviour
{
	private void Awake()
	{
		// The line material is loaded once here, and OnPostRender binds it with SetPass(0) before
		// GL.Begin so the lines use it.
		this.mat = Packet.GetPacket("rom_share").LoadAsset<Material>("DefaultMat");
	}

	private void OnPostRender()
	{
		// Nothing is drawn while the battlefield, its grid map or the map's cell array is missing.
		if (base.enabled && AI_Single.Battlefield != null && AI_Single.Battlefield.GridMap != null)
		{
			if (AI_Single.Battlefield.GridMap.Cells == null)
			{
				return;
			}
			int columnCount = AI_Single.Battlefield.GridMap.ColumnCount;
			int rowCount = AI_Single.Battlefield.GridMap.RowCount;
			FightGrid[,] cells = AI_Single.Battlefield.GridMap.Cells;
			float cellSize = MonoEX.Singleton<SData_MapConstantData>.Single.TerrainCellBianchang;
			// These are the corners of a hexagon with a vertex at top and bottom, where 0.866 is
			// about half the square root of 3. The 0.05 pulls in only the side corners: for cell
			// size 1 they sit at x ±0.816 and z ±0.45, while the top and bottom corners stay at z
			// ±1.
			float halfWidth = 0.866f * cellSize - 0.05f;
			float halfSide = cellSize / 2f - 0.05f;
			float horizon = MonoEX.SingletonAuto<DP_Battlefield>.Single.Horizon;
			Vector3 offset1 = MemoryManage.Create<Vector3>(new Vector3(-halfWidth, horizon, -halfSide));
			Vector3 offset2 = MemoryManage.Create<Vector3>(new Vector3(0f, horizon, -cellSize));
			Vector3 offset3 = MemoryManage.Create<Vector3>(new Vector3(halfWidth, horizon, -halfSide));
			Vector3 offset4 = MemoryManage.Create<Vector3>(new Vector3(halfWidth, horizon, halfSide));
			Vector3 offset5 = MemoryManage.Create<Vector3>(new Vector3(0f, horizon, cellSize));
			Vector3 offset6 = MemoryManage.Create<Vector3>(new Vector3(-halfWidth, horizon, halfSide));
			// Work vertices: y is fixed at the horizon here, and only x and z are overwritten for
			// each cell, so every outline lies in one horizontal plane.
			Vector3 point1 = MemoryManage.Create<Vector3>(new Vector3(0f, horizon, 0f));
			Vector3 point2 = MemoryManage.Create<Vector3>(new Vector3(0f, horizon, 0f));
			Vector3 point3 = MemoryManage.Create<Vector3>(new Vector3(0f, horizon, 0f));
			Vector3 point4 = MemoryManage.Create<Vector3>(new Vector3(0f, horizon, 0f));
			Vector3 point5 = MemoryManage.Create<Vector3>(new Vector3(0f, horizon, 0f));
			Vector3 point6 = MemoryManage.Create<Vector3>(new Vector3(0f, horizon, 0f));
			this.mat.SetPass(0);
			GL.Begin(GL.LINES);
			// The cell array is indexed [row, column]. Its bounds must be at least RowCount by ColumnCount.
			for (int i = 0; i < rowCount; i++)
			{
				for (int j = 0; j < columnCount; j++)
				{
					FightGrid cell = cells[i, j];
					float cellX = cell.X;
					float cellZ = cell.Z;
					point1.x = offset1.x + cellX;
					point1.z = offset1.z + cellZ;
					point2.x = offset2.x + cellX;
					point2.z = offset2.z + cellZ;
					point3.x = offset3.x + cellX;
					point3.z = offset3.z + cellZ;
					point4.x = offset4.x + cellX;
					point4.z = offset4.z + cellZ;
					point5.x = offset5.x + cellX;
					point5.z = offset5.z + cellZ;
					point6.x = offset6.x + cellX;
					point6.z = offset6.z + cellZ;
					Color color;
					if (cell.IsOccupied)
					{
						color = Color.red;
					}
					else
					{
						color = Color.green;
					}
					// GL.LINES takes vertices in pairs, so each of the six edges is sent as its
					// two end points, giving 12 vertices per cell; the last pair closes point6
					// back to point1.
					GL.Color(color);
					GL.Vertex(point1);
					GL.Color(color);
					GL.Vertex(point2);
					GL.Color(color);
					GL.Vertex(point2);
					GL.Color(color);
					GL.Vertex(point3);
					GL.Color(color);
					GL.Vertex(point3);
					GL.Color(color);
					GL.Vertex(point4);
					GL.Color(color);
					GL.Vertex(point4);
					GL.Color(color);
					GL.Vertex(point5);
					GL.Color(color);
					GL.Vertex(point5);
					GL.Color(color);
					GL.Vertex(point6);
					GL.Color(color);
					GL.Vertex(point6);
					GL.Color(color);
					GL.Vertex(point1);
				}
			}
			GL.End();
		}
	}

	private Material mat;
}
