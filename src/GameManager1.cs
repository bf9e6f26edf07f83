/// <summary>
/// Static volumes, both starting at 1, and two flags shared across scenes.
/// </summary>
public class GameManager1 {
	public static float sound_volume = 1;
	public static float music_volume = 1;
	public static bool make_character_selection;
	public static bool make_weapon_selection;
}
