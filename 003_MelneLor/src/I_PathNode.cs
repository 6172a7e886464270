/// <summary>
/// Node in a path graph that lists its adjacent nodes and says whether it is an obstacle.
/// </summary>
public interface I_PathNode
{
	I_PathNode[] Adjacent { get; }

	bool IsObstacle { get; }
}
