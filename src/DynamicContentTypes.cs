/// <summary>
/// IDs of a list's "Import New" and "Record New" entries.
/// </summary>
public enum DynamicContentTypes {
	IMPORT = 1000,
	RECORD = 1001
}
