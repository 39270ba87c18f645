// Stand-in for 2D Toolkit, a renderer: it keeps what the scripts set and draws nothing.
using UnityEngine;

public class tk2dClippedSprite : Component
{
	public Vector2 clipBottomLeft;
}

public class tk2dTextMesh : Component
{
	public string text;
	public Color color = new(1, 1, 1, 1);

	public void Commit() { }
}

public class tk2dAnimatedSprite : Component
{
	public bool playing;

	public void Play() => playing = true;
}
