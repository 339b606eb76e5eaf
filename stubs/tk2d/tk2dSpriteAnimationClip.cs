// Stand-in for 2D Toolkit's tk2dSpriteAnimationClip: a named clip of blank frames played at fps.
public class tk2dSpriteAnimationClip {
	public string name;
	public tk2dSpriteAnimationFrame[] frames;
	public float fps;
	public bool loop;

	public tk2dSpriteAnimationClip(string name, int frameCount, float fps, bool loop) {
		this.name = name;
		this.fps = fps;
		this.loop = loop;
		frames = new tk2dSpriteAnimationFrame[frameCount];
		for (int i = 0; i < frameCount; i++) frames[i] = new tk2dSpriteAnimationFrame();
	}

	// Seconds one pass of the clip takes.
	public float duration {
		get { return fps > 0 ? frames.Length / fps : 0; }
	}
}
