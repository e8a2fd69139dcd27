/// <summary>
/// This game has no tutorial, so it never runs.
/// </summary>
public class tutorial_manager {
	public static bool is_tutorial = false;
}
