// Stand-in for 2D Toolkit's tk2dSprite: a blank placeholder sprite known by name (no art is drawn).
using System.Collections.Generic;
using UnityEngine;

public class tk2dSprite : MonoBehaviour {
	// One name table for all sprites: an unknown name gets the next id, so ids are stable and
	// names can be read back. Id 0 is the blank sprite "" a new sprite shows.
	static readonly List<string> names = new List<string> { "" };
	static readonly Dictionary<string, int> ids = new Dictionary<string, int> { { "", 0 } };

	public int spriteId;
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;

	public float alpha {
		get { return color.a; }
		set { color.a = value; }
	}

	// The name of the sprite drawn (for the host's display).
	public string spriteName {
		get { return spriteId >= 0 && spriteId < names.Count ? names[spriteId] : ""; }
	}

	public int GetSpriteIdByName(string name) {
		int id;
		if (!ids.TryGetValue(name, out id)) {
			id = names.Count;
			names.Add(name);
			ids[name] = id;
		}
		return id;
	}

	public void SetSprite(string name) {
		spriteId = GetSpriteIdByName(name);
	}

	public void SetSprite(int newSpriteId) {
		spriteId = newSpriteId;
	}

	// Every placeholder sprite is one unit square, times the sprite's scale.
	public tk2dSpriteDefinition GetCurrentSpriteDef() {
		return new tk2dSpriteDefinition(spriteName, new Vector3(scale.x, scale.y, 0));
	}
}
