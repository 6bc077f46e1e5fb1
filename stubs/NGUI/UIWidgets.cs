// Stand-in for NGUI 3.x widgets (UIRect, UIWidget, UISprite, UITexture, UILabel, UIPanel, UIAtlas): data holders; nothing
// is drawn, so MarkAsChanged has no geometry to rebuild and anchors have no layout to follow.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps widget state as plain fields: size and color are stored and read back, sprites and
/// textures size themselves from an atlas entry or texture, and redraw and anchor calls do nothing.
/// </summary>
public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }

    protected virtual void Awake()
    {
    }

    public virtual void Update()
    {
    }

    public void SetAnchor(GameObject go)
    {
    }
}

public class UIWidget : UIRect
{
    public Color color = Color.white;
    public int depth;
    public int width = 100;
    public int height = 100;

    public override float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }

    public Vector2 localSize
    {
        get { return new Vector2(width, height); }
    }

    public virtual Material material { get; set; }

    public virtual Texture mainTexture
    {
        get { return material != null ? material.mainTexture : null; }
        set { throw new NotSupportedException(GetType() + " has no mainTexture setter"); }
    }

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }

    public void MarkAsChanged()
    {
    }

    /// <summary>Sizes the widget to its image; a plain widget has none.</summary>
    public virtual void MakePixelPerfect()
    {
    }
}

public abstract class UIBasicSprite : UIWidget
{
    public enum FillDirection
    {
        Horizontal,
        Vertical,
        Radial90,
        Radial180,
        Radial360
    }

    private float mFillAmount = 1f;

    public FillDirection fillDirection { get; set; }

    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}

public class UISprite : UIBasicSprite
{
    public UIAtlas atlas { get; set; }

    public string spriteName { get; set; }

    /// <summary>The atlas entry named spriteName, or null.</summary>
    public UISpriteData GetAtlasSprite()
    {
        return atlas != null ? atlas.GetSprite(spriteName) : null;
    }

    /// <summary>
    /// Copies the atlas entry's width and height as they are, while NGUI's UISprite also adds the
    /// sprite's padding, which UISpriteData here lacks.
    /// </summary>
    public override void MakePixelPerfect()
    {
        UISpriteData sprite = GetAtlasSprite();
        if (sprite != null)
        {
            SetDimensions(sprite.width, sprite.height);
        }
    }
}

public class UITexture : UIBasicSprite
{
    private Texture mTexture;

    public override Texture mainTexture
    {
        get { return mTexture ?? base.mainTexture; }
        set { mTexture = value; }
    }

    public override void MakePixelPerfect()
    {
        Texture texture = mainTexture;
        if (texture != null)
        {
            SetDimensions(texture.width, texture.height);
        }
    }
}

public class UILabel : UIWidget
{
    public string text { get; set; } = string.Empty;

    public bool applyGradient { get; set; }

    public Color gradientTop { get; set; } = Color.white;

    public Color gradientBottom { get; set; } = new Color(0.7f, 0.7f, 0.7f);
}

public class UIPanel : UIRect
{
    public int depth;
    public Vector4 baseClipRegion;
    public Vector2 clipSoftness;

    public override float alpha { get; set; } = 1f;

    /// <summary>The clip region's size (z, w); no screen exists to size an unclipped panel by.</summary>
    public float width
    {
        get { return baseClipRegion.z; }
    }

    public float height
    {
        get { return baseClipRegion.w; }
    }
}

[Serializable]
public class UISpriteData
{
    public string name = "Sprite";
    public int width;
    public int height;
}

public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList { get; set; } = new List<UISpriteData>();

    public UISpriteData GetSprite(string name)
    {
        return spriteList.Find(s => s.name == name);
    }
}
