/// <summary>
/// What outlives a scene: the level being played.
/// </summary>
public class MApplication {
	public static int CurrentLevel = 1;
}
