// Stand-in for the recording plugin: plays recorded clips from the documents folder and saves clips
// there (as silent 16 kHz mono WAV files, since a stand-in clip has no samples).
using System;
using System.IO;
using UnityEngine;

public static class Microphone
{
	const int Rate = 16000;
	static AudioClip cached;
	static float playStart = -1f;

	static string dir { get { return Application.persistentDataPath + "/recordedsounds"; } }

	public static AudioClip PlaybackContentCache(string file)
	{
		string path = dir + "/" + file;
		if (!File.Exists(path))
			path = Application.persistentDataPath + "/" + file;
		float length = File.Exists(path) ? fileLength(path) : 0f;
		cached = AudioClip.Placeholder(file, length);
		playStart = -1f;
		return cached;
	}

	public static void PlayCached()
	{
		if (cached != null)
			playStart = Time.time;
	}

	public static bool isPlayingCached
	{
		get { return cached != null && playStart >= 0f && Time.time - playStart < cached.length; }
	}

	// Writes the clip as recordedsounds/<name>.wav (numbered when taken) and calls back with the file name.
	public static string SaveClip(AudioClip clip, string name, Action<string> onDone)
	{
		Directory.CreateDirectory(dir);
		string file = name + ".wav";
		for (int n = 1; File.Exists(dir + "/" + file); n++)
			file = name + n + ".wav";
		int dataSize = (int)((clip != null ? clip.length : 0f) * Rate) * 2;
		using (BinaryWriter w = new BinaryWriter(File.Create(dir + "/" + file)))
		{
			w.Write("RIFF".ToCharArray()); w.Write(36 + dataSize); w.Write("WAVE".ToCharArray());
			w.Write("fmt ".ToCharArray()); w.Write(16); w.Write((short)1); w.Write((short)1);
			w.Write(Rate); w.Write(Rate * 2); w.Write((short)2); w.Write((short)16);
			w.Write("data".ToCharArray()); w.Write(dataSize); w.Write(new byte[dataSize]);
		}
		if (onDone != null)
			onDone(file);
		return file;
	}

	// Seconds of sound in the file: from the header for a WAV file, else size / 16000 bytes a second.
	static float fileLength(string path)
	{
		byte[] b = File.ReadAllBytes(path);
		if (b.Length < 12 || BitConverter.ToInt32(b, 0) != 0x46464952 || BitConverter.ToInt32(b, 8) != 0x45564157)
			return b.Length / 16000f;
		int byteRate = 0;
		for (int p = 12; p + 8 <= b.Length; )
		{
			string id = System.Text.Encoding.ASCII.GetString(b, p, 4);
			int size = BitConverter.ToInt32(b, p + 4);
			if (size < 0)
				break;
			if (id == "fmt " && p + 20 <= b.Length)
				byteRate = BitConverter.ToInt32(b, p + 16);
			else if (id == "data" && byteRate > 0)
				return Math.Min(size, b.Length - p - 8) / (float)byteRate;
			p += 8 + size + (size & 1);
		}
		return b.Length / 16000f;
	}
}
