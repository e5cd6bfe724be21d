/// <summary>
/// Pages of the common scene, as SceneConstant.ShowCommonScene takes them.
/// </summary>
public enum SceneEnum
{
	LevelSelecting = 0,
	RacingSelecting = 2,
}
