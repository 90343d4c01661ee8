/*
 * Takes its level number from the object's name and picks a sprite showing whether that level is
 * open, completed or locked compared with world.levelsgehaald. A touch or click on an unlocked
 * level stores the choice in world and loads the "loading" scene.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class levelknop : MonoBehaviour
{
	private int level;

	public virtual void Start()
	{
		string text = gameObject.name;
		text = text.Replace("redline", string.Empty);
		// A name such as "redline3" gives level 3.
		level = UnityBuiltins.parseInt(text);
		print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("l", level), " /  "), world.levelsgehaald));
		tk2dSprite tk2dSprite = (tk2dSprite) GetComponent(typeof(tk2dSprite));
		// With world.levelsgehaald at 3, level 3 shows "levelopen", levels 1 and 2 show
		// "levelcompleet" and higher levels show "noline".
		if (level == world.levelsgehaald)
		{
			tk2dSprite.spriteId = tk2dSprite.GetSpriteIdByName("levelopen");
		}
		else if (level < world.levelsgehaald)
		{
			tk2dSprite.spriteId = tk2dSprite.GetSpriteIdByName("levelcompleet");
		}
		else
		{
			tk2dSprite.spriteId = tk2dSprite.GetSpriteIdByName("noline");
		}
	}

	public virtual void Update()
	{
		int i = 0;
		while (i < Input.touchCount)
		{
			if (Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// Only levels up to world.levelsgehaald respond; world.newlevel then becomes, for
				// example, "level3".
				if (guiTexture.HitTest(Input.GetTouch(i).position) && level <= world.levelsgehaald)
				{
					world.curlevel = level;
					world.newlevel = RuntimeServices.op_Addition("level", level);
					Application.LoadLevel("loading");
				}
			}
			i++;
		}
	}

	public virtual void OnMouseDown()
	{
		Debug.Log("clickk lv ");
		if (level <= world.levelsgehaald)
		{
			world.curlevel = level;
			world.newlevel = RuntimeServices.op_Addition("level", level);
			Application.LoadLevel("loading");
		}
	}

	public virtual void Main()
	{
	}
}
