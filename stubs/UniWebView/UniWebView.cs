// Stands in for the UniWebView plugin: a web view component that "loads" its url by recording it as opened
// (Engine.OpenedURLs) and reports the load as done, or failed with UniWebView.LoadError; Close() is the page
// asking to be closed (its result reached). The edge insets type is the project's (src/UniWebView.cs).
using UnityEngine;

public enum UniWebViewOrientation
{
    Portrait,
    LandScape
}

public class UniWebView : MonoBehaviour
{
    public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
    public delegate bool WebViewShouldCloseDelegate(UniWebView webView);
    public delegate object InsetsForScreenOrientationDelegate(UniWebView webView, UniWebViewOrientation orientation);

    public event LoadCompleteDelegate OnLoadComplete;
    public event WebViewShouldCloseDelegate OnWebViewShouldClose;
    public event InsetsForScreenOrientationDelegate InsetsForScreenOreitation;

    /// <summary>Stand-in only: the error the next pages fail to load with (null: they load).</summary>
    public static string LoadError;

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
            OnLoadComplete(this, LoadError == null, LoadError);
        }
    }

    public void Show()
    {
        IsShown = true;
    }

    /// <summary>Stand-in only: the page is done (paid or given up) and asks to close; true when it may.</summary>
    public bool Close()
    {
        bool close = OnWebViewShouldClose == null || OnWebViewShouldClose(this);
        if (close)
        {
            IsShown = false;
            Destroy(gameObject);
        }
        return close;
    }
}
