// Stand-in for the sprite component of the 2D Toolkit add-on, which no registry serves: a sprite is the
// index of a name in the collection of sprite names that the scene hands it.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public string[] collection = { };

	public int spriteId;

	public int GetSpriteIdByName(string name) => Array.IndexOf(collection, name);
}
