/// <summary>
/// Easing curves iTweener can ask for.
/// </summary>
public enum Descriptor {
	EaseOutQuad
}
