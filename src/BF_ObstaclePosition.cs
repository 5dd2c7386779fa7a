/// <summary>
/// Side of the play area an obstacle comes out of.
/// </summary>
public enum BF_ObstaclePosition
{
	Top,
	Bottom
}
