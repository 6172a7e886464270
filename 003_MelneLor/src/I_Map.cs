/// <summary>
/// Distance costs for path search: one between adjacent nodes, and an estimate between any two
/// nodes.
/// </summary>
public interface I_Map
{
	float AdjacentDistance(I_PathNode a, I_PathNode b);

	float DstimateDistance(I_PathNode a, I_PathNode b);
}
