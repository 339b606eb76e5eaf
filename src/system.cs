using UnityEngine;
using System.IO;

/// <summary>
/// Files of the documents folder (Application.persistentDataPath).
/// </summary>
public class system {
	public static string getDocPath() {
		return Application.persistentDataPath;
	}
	
	private static string docFile(string name) {
		return Path.Combine(getDocPath(), name);
	}
	
	/// <summary>
	/// The file's text, or null when there is no such file.
	/// </summary>
	public static string getCachedFileString(string name) {
		return File.Exists(docFile(name)) ? File.ReadAllText(docFile(name)) : null;
	}
	
	public static void setCachedFileString(string name, string s) {
		File.WriteAllText(docFile(name), s);
	}
	
	public static bool cacheHasKey(string name) {
		return File.Exists(docFile(name));
	}
	
	public static void deleteCachedFile(string name) {
		File.Delete(docFile(name));
	}
	
	/// <summary>
	/// "r" opens the file to read, "w" to write; null when it cannot be opened.
	/// </summary>
	public static DocFile openDocFile(string name, string mode) {
		try {
			if (mode == "r") return new DocFile(new StreamReader(docFile(name)), null);
			return new DocFile(null, new StreamWriter(docFile(name)));
		} catch (IOException) {
			return null;
		}
	}
	
	public class DocFile : System.IDisposable {
		private StreamReader reader;
		private StreamWriter writer;
		
		public DocFile(StreamReader reader, StreamWriter writer) {
			this.reader = reader;
			this.writer = writer;
		}
		
		public bool EndOfStream { get { return reader.EndOfStream; } }
		
		public string ReadLine() {
			return reader.ReadLine();
		}
		
		public void WriteLine(string s) {
			writer.WriteLine(s);
		}
		
		public void Dispose() {
			if (reader != null) reader.Dispose();
			if (writer != null) writer.Dispose();
		}
	}
}
