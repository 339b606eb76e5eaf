/// <summary>
/// Keys of the counts of unlocked sounds, read with chartboost.getInt.
/// </summary>
public class Purchase {
	public const string kUnconditionalSounds = "UnconditionalSounds";
	public const string kUnconditionalRingtones = "UnconditionalRingtones";
	public const string kUnconditionalVoices = "UnconditionalVoices";
	public const string kFreebieSounds = "FreebieSounds";
	public const string kFreebieRingtones = "FreebieRingtones";
	public const string kFreebieVoices = "FreebieVoices";
}
