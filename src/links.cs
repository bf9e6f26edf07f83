/// <summary>
/// The game's web addresses. The real ones are not known, so these are placeholders.
/// </summary>
public class links {
	public static string privacy_link = "https://example.com/privacy";
	public static string rate_us_link = "https://example.com/rate";
	public static string more_games_link = "https://example.com/more-games";
	public static string more_games_link1 = "https://example.com/more-games-1";
}
