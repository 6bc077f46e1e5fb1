// Stands in for UniWebView's demo script (UniWebDemo), which the plugin's demo cube (src/UniWebViewCube.cs) tells when
// it hits its target: the demo shows an alert in its web view; here the alert's text goes to the log and is kept.
using UnityEngine;

public class UniWebDemo : MonoBehaviour
{
    /// <summary>Stand-in only: the text of the last alert shown.</summary>
    public string Alert;

    public void ShowAlertInWebview(float time, bool first)
    {
        Alert = (first ? "First hit" : "Hit") + " after " + time + " s";
        Debug.Log("UniWebView alert: " + Alert);
    }
}
