// Stand-in for 2D Toolkit's tk2dSpriteAnimationFrame: one blank frame of a clip.
public class tk2dSpriteAnimationFrame {
	public float maxDuration = 1;
}
