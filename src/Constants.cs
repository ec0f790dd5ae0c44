/// <summary>
/// Holds the game's display name and bundle identifier as compile-time strings.
/// </summary>
public static class Constants {
	public const string GAME_NAME = "Pony Horse Princess Care";
	public const string GAME_BUNDLE_ID = "com.example.horsecare";
}
