/// <summary>
/// PlayerPrefs key names that the game's scripts share.
/// </summary>
public class GameEnums
{
	public static string Distance="Distance";
	public static string Coins="Coins";
	public static string Keys="Keys";
	public static string missionsUnlocked="missionsUnlocked";
	public static string AudioSave="AudioSave";
}
