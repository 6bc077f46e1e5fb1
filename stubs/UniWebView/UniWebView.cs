// Stands in for the UniWebView plugin: a web view component that "loads" its url by recording it
// as opened (Engine.OpenedURLs) and reports the load as done; Show and Stop do nothing on screen.
using UnityEngine;

public enum UniWebViewOrientation
{
    Portrait,
    LandScape
}

public class UniWebViewEdgeInsets
{
    public int top, left, bottom, right;

    public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight)
    {
        top = aTop;
        left = aLeft;
        bottom = aBottom;
        right = aRight;
    }
}

public class UniWebView : MonoBehaviour
{
    public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
    public delegate bool WebViewShouldCloseDelegate(UniWebView webView);
    public delegate UniWebViewEdgeInsets InsetsForScreenOrientationDelegate(UniWebView webView, UniWebViewOrientation orientation);

    public event LoadCompleteDelegate OnLoadComplete;
    public event WebViewShouldCloseDelegate OnWebViewShouldClose;
    public event InsetsForScreenOrientationDelegate InsetsForScreenOreitation;

    public string url;

    public bool IsShown { get; private set; }

    public void HideToolBar(bool animate) { }
    public void SetTransparentBackground(bool transparent) { }
    public void SetShowSpinnerWhenLoading(bool show) { }
    public void SetSpinnerLabelText(string text) { }
    public void CleanCache() { }

    public void Load()
    {
        Application.OpenURL(url);
        if (OnLoadComplete != null)
        {
            OnLoadComplete(this, true, null);
        }
    }

    public void Show()
    {
        IsShown = true;
    }
}
