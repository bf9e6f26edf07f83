/// <summary>
/// Three static fields, shared by every script and kept across scene loads.
/// </summary>
public class GameManager {
	public static bool is_home_loading;
	public static int level_no;
	public static int weapon_upgrade_no;
}
