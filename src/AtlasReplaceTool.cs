/*
 * Editor-time helper that works on every UISprite returned by GetComponentsInChildren on this
 * object. It can point sprites from the old atlases at new atlases that hold a sprite of the same
 * name, report where old atlases are still used, or list the atlases in use. Atlases are matched
 * by name, not by reference, and results go only to the Unity log.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[ExecuteInEditMode]
public class AtlasReplaceTool : MonoBehaviour
{
    public List<UIAtlas> OldAtlases;
	public List<UIAtlas> NewAtlases;

    public void UpdateSpritesWithNewAtlases()
    {
	    // Both lists must hold at least one atlas; otherwise the method logs and returns without
	    // touching any sprite.
	    if (OldAtlases.Count <= 0)
	    {
		    Debug.Log("Need to add at least one existing atlas to field: Old Atlas");
		    return;
	    }

	    if (NewAtlases.Count <= 0)
	    {
		    Debug.Log("Need to add at least one new atlas to field: New Atlases");
		    return;
	    }

	    var spritesInHierarchy = new List<UISprite>(GetComponentsInChildren<UISprite>());
	    // A copy that starts with every sprite found, including those not on an old atlas; each
	    // replaced sprite is taken out, so whatever is left is logged as unreplaced at the end.
	    var removed = spritesInHierarchy.ToList();

	    Debug.Log("UISprites Found: " + spritesInHierarchy.Count);

	    foreach (var oldAtlas in OldAtlases)
	    {
		    foreach (var spriteWithAtlas in spritesInHierarchy)
		    {
				if (spriteWithAtlas.atlas != null && spriteWithAtlas.atlas.name == oldAtlas.name)
				{
					Debug.Log("Sprite name matched");
					foreach (var newAtlas in NewAtlases)
					{
						var tempSprites = newAtlas.spriteList;
						foreach (var tempSpriteData in tempSprites)
						{
							if (spriteWithAtlas.spriteName == tempSpriteData.name)
							{
								removed.Remove(spriteWithAtlas);
								// The loop keeps going after a match, so if several new atlases
								// hold the sprite name, the last one in NewAtlases is the one
								// kept.
								spriteWithAtlas.atlas = newAtlas;
								Debug.Log("Replaced " + spriteWithAtlas.name + " to new atlas: " + newAtlas.name);
							}
						}
					}
				}
		    }
	    }

	    foreach (var sprite in removed)
	    {
		    Debug.LogWarning("Could not find replacement for " + sprite.name + " at " + sprite.gameObject.name);
	    }
    }

	public void FindOldAtlases()
	{
		foreach (var oldAtlas in OldAtlases)
		{
			var newOldAtlas = oldAtlas;

			var atlasedSpritesInHierarchy = GetComponentsInChildren<UISprite>().Where(sprite => sprite.atlas != null).Where(sprite => sprite.atlas.name == newOldAtlas.name).ToList();
			if (atlasedSpritesInHierarchy.Count > 0)
			{
				foreach (var sprite in atlasedSpritesInHierarchy)
				{
					Debug.LogWarning("Old atlas at: " + sprite.gameObject.name);
				}
			}
			else
			{
				Debug.Log("Cannot find any sprites with atlas: " + newOldAtlas.name);
			}
		}
	}

	public void ListExistingAtlases()
	{
		var atlasedSpritesInHierarchy = GetComponentsInChildren<UISprite>().Where(sprite => sprite.atlas != null).ToList();
		var atlasesUsed = new List<UIAtlas>();
		foreach (var sprite in atlasedSpritesInHierarchy)
		{
			// Distinct by atlas object, so two atlases that share a name are both counted.
			if (!atlasesUsed.Contains(sprite.atlas))
			{
				atlasesUsed.Add(sprite.atlas);
			}
		}

		Debug.Log("Atlases found: " + atlasesUsed.Count);
		foreach (var atlas in atlasesUsed)
		{
			if (atlas != null)
			{
				Debug.Log("Existing atlas: " + atlas.name);
			}
			else
			{
				Debug.LogWarning("Sprite with no atlas specified!");
			}
		}
	}
}
