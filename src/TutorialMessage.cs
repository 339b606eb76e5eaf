/// <summary>
/// Set while a tutorial message is up; the clocks stop updating meanwhile.
/// </summary>
public class TutorialMessage {
	public static bool active = false;
}
