// Stand-in for NGUI 3.x controls (UIButton, UISlider, UIInput, UIGrid, UIScrollView, UICenterOnChild, UIDragDropItem,
// EventDelegate, RealTime). A host clicks with gameObject.SendMessage("OnClick") as NGUI's UICamera does, drags with
// "OnDragStart" / "OnDrag" (Vector2 delta) / "OnDragEnd", and types with input.value = text, then input.Submit().
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    private readonly Callback mCallback;

    public EventDelegate(Callback call)
    {
        mCallback = call;
    }

    public void Execute()
    {
        if (mCallback != null)
        {
            mCallback();
        }
    }

    /// <summary>Runs a copy of the list, so a callback may change the list.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list != null)
        {
            foreach (EventDelegate del in list.ToArray())
            {
                del.Execute();
            }
        }
    }
}

public static class RealTime
{
    public static float deltaTime
    {
        get { return Time.deltaTime; }
    }
}

public abstract class UIWidgetContainer : MonoBehaviour
{
}

public class UIButtonColor : UIWidgetContainer
{
    public Color pressed = new Color(0.72f, 0.72f, 0.72f);

    public virtual bool isEnabled { get; set; } = true;
}

public class UIButton : UIButtonColor
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;
    private string mNormalSprite;

    /// <summary>Also shown at once on the object's UISprite, as the button is not pressed.</summary>
    public string normalSprite
    {
        get { return mNormalSprite; }
        set
        {
            mNormalSprite = value;
            UISprite sprite = GetComponent<UISprite>();
            if (sprite != null)
            {
                sprite.spriteName = value;
            }
        }
    }

    protected virtual void OnClick()
    {
        if (isEnabled)
        {
            EventDelegate.Execute(onClick);
        }
    }
}

public class UIProgressBar : UIWidgetContainer
{
    public List<EventDelegate> onChange = new List<EventDelegate>();
    private float mValue = 1f;

    /// <summary>A new value runs onChange.</summary>
    public float value
    {
        get { return mValue; }
        set
        {
            value = Mathf.Clamp01(value);
            if (mValue != value)
            {
                mValue = value;
                EventDelegate.Execute(onChange);
            }
        }
    }
}

public class UISlider : UIProgressBar
{
}

public class UIInput : MonoBehaviour
{
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    private string mValue = string.Empty;

    /// <summary>A new value runs onChange.</summary>
    public string value
    {
        get { return mValue; }
        set
        {
            value = value ?? string.Empty;
            if (mValue != value)
            {
                mValue = value;
                EventDelegate.Execute(onChange);
            }
        }
    }

    public void Submit()
    {
        EventDelegate.Execute(onSubmit);
    }
}

public class UIGrid : UIWidgetContainer
{
    public enum Arrangement
    {
        Horizontal,
        Vertical
    }

    public Arrangement arrangement;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive;

    /// <summary>Places the children in cells from the grid's origin, rightwards and downwards, in child order.</summary>
    public void Reposition()
    {
        int x = 0;
        int y = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (hideInactive && !child.gameObject.activeSelf)
            {
                continue;
            }
            child.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, child.localPosition.z)
                : new Vector3(cellWidth * y, -cellHeight * x, child.localPosition.z);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                y++;
            }
        }
    }
}

/// <summary>Content bounds are never computed, so there is no scroll position to reset or clamp.</summary>
public class UIScrollView : MonoBehaviour
{
    public bool disableDragIfFits;

    public void ResetPosition()
    {
    }

    public void UpdatePosition()
    {
    }

    public void UpdateScrollbars(bool recalculateBounds)
    {
    }
}

public class UICenterOnChild : MonoBehaviour
{
    public float springStrength = 8f;
    public float nextPageThreshold;
}

public class UIDragDropItem : MonoBehaviour
{
    protected Transform mTrans;
    protected Collider mCollider;

    protected virtual void Start()
    {
        mTrans = transform;
        mCollider = GetComponent<Collider>();
    }

    protected virtual void OnDragStart()
    {
        OnDragDropStart();
    }

    protected virtual void OnDrag(Vector2 delta)
    {
        OnDragDropMove(new Vector3(delta.x, delta.y, 0f));
    }

    /// <summary>No camera finds the surface under the pointer, so the release surface is null.</summary>
    protected virtual void OnDragEnd()
    {
        OnDragDropRelease(null);
    }

    protected virtual void OnDragDropStart()
    {
    }

    protected virtual void OnDragDropMove(Vector3 delta)
    {
        mTrans.localPosition += delta;
    }

    protected virtual void OnDragDropRelease(GameObject surface)
    {
    }
}
