// Stand-in for the 2D Toolkit sprite package (tk2dSprite, tk2dAnimatedSprite, tk2dSpriteAnimation),
// written from what src/ calls. Nothing is drawn: a sprite keeps its id, library and clip state.
using UnityEngine;

public class tk2dSprite : MonoBehaviour {
	public int spriteId;
}

public class tk2dSpriteAnimation : Object {
}

public class tk2dAnimatedSprite : tk2dSprite {
	public tk2dSpriteAnimation anim;
	string clip;
	public bool Playing { get; private set; }
	public void Play(string name) { clip = name; Playing = true; }
	public bool IsPlaying(string name) { return Playing && clip == name; }
	public void Stop() { Playing = false; }
	public void StopAndResetFrame() { Playing = false; }
}
