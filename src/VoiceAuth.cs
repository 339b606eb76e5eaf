/// <summary>
/// Groups string constants; SoundCategory.kCustom holds the sound category name "custom".
/// </summary>
public class VoiceAuth {
	public class SoundCategory {
		public const string kCustom = "custom";
	}
}
