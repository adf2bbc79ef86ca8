public class LevelData {
	/// <summary>
	/// The mode of the level being played.
	/// </summary>
	public static ModeGame mode;
}
