/*
 * Keeps named sprite presets as three parallel lists, where one index holds a key, an atlas and a
 * sprite name, and can apply a preset to the UISprite on the same object. Add, Remove and Clear
 * change all three lists together so the indices stay aligned, and Update logs an error every
 * frame while the lengths differ.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public class SpriteSwitchTool : UIWidget
{
    UISprite spriteWidget;

	[HideInInspector]
    [SerializeField]
    public List<UIAtlas> atlasCollection = new List<UIAtlas>();

	[HideInInspector]
    public List<string> spriteNameCollection = new List<string>();

	[HideInInspector]
	public List<string> keyCollection = new List<string>();
	
    protected override void Awake()
    {
        base.Awake();
        spriteWidget = transform.GetComponent<UISprite>();
    }

    public override void Update()
    {
        base.Update();       
        
        if (spriteNameCollection.Count != keyCollection.Count || spriteNameCollection.Count != atlasCollection.Count)
        {
            Debug.LogError(gameObject.name + " SpriteSwitchTool corrupted collections");
        }
    }

    public void Clear()
    {
        keyCollection.Clear();
        atlasCollection.Clear();
        spriteNameCollection.Clear();
    }

	public void Remove(string key)
	{
		var index = keyCollection.IndexOf(key);
		if (index < 0)
		{
			return;
		}
		keyCollection.RemoveAt(index);
		atlasCollection.RemoveAt(index);
		spriteNameCollection.RemoveAt(index);
	}

    /// <summary>
    /// Keys must be unique; a duplicate is logged and rejected with false, leaving the lists
    /// unchanged.
    /// </summary>
    public bool Add(string key, UIAtlas atlas, string spriteName)
    {
	    if (keyCollection.Contains(key))
	    {
		    Debug.LogError("Key already exists.  Please rename key.");
			return false;
	    }

	    keyCollection.Add(key);
        atlasCollection.Add(atlas);
        spriteNameCollection.Add(spriteName);
	    return true;
    }

	/// <summary>
	/// Relies on Awake having found the UISprite; an unknown key does nothing.
	/// </summary>
	private void Set(string key)
	{
		if (keyCollection.Contains(key))
		{
			var index = keyCollection.IndexOf(key);
			spriteWidget.atlas = atlasCollection[index];
			spriteWidget.spriteName = spriteNameCollection[index];
			spriteWidget.MarkAsChanged();
		}
	}
}
