/// <summary>
/// The game's settings, both on at start; the settings screen's toggles set them.
/// </summary>
public class GameSettings
{
	public static GameSettings Instance = new GameSettings();

	public bool effects = true;

	public bool bulletTime = true;
}
