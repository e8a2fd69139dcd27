/// <summary>
/// The store pages that the menu opens.
/// </summary>
public class links {
	public static string rate_us_link = "https://play.google.com/store/apps/details?id=com.example.motoracing";
	public static string more_games_link = "https://play.google.com/store/apps/developer?id=Example+Games+Studio";
}
