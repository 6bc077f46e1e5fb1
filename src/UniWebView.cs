using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This struct will let UniWebView similar to the native UI agreement,
/// create a rectangle area for showing web content on a UIWebView.
/// </summary>
[Serializable]
public class UniWebViewEdgeInsets {
    /// <summary>
    /// The top inset, in points.
    /// </summary>
    public int top;

    /// <summary>
    /// The left inset, in points.
    /// </summary>
    public int left;

    /// <summary>
    /// The bottom inset, in points.
    /// </summary>
    public int bottom;

    /// <summary>
    /// The right inset, in points.
    /// </summary>
    public int right;

    /// <summary>
    /// Construct an <see cref="UniWebViewEdgeInsets"/> with specific edge inset values.
    /// </summary>
    public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight) {
        top = aTop;
        left = aLeft;
        bottom = aBottom;
        right = aRight;
    }

    /// <summary>
    /// Return a hash code of the instance.
    /// </summary>
    /// <returns>The hash code.</returns>
    /// <remarks>
    /// This hash code is simply calculated by adding top, left,
    /// bottom, and right values.
    /// </remarks>
    public override int GetHashCode() {
        // Equal insets always give equal sums, so this stays consistent with Equals. Different
        // insets may still share a hash: (1,2,3,4) and (4,3,2,1) both hash to 10.
        return (top + left + bottom + right).GetHashCode();
    }

    /// <summary>
    /// Evaluate whether the specified object is equal to the instance.
    /// </summary>
    /// <returns><c>true</c> if the specified object equals to the instance; otherwise, <c>false</c>.</returns>
    /// <param name="obj">The object.</param>
    public override bool Equals(object obj) {
        // Comparing runtime types means a subclass instance is never equal to a base instance,
        // even with the same four values.
        if (obj == null || this.GetType() != obj.GetType()) {
            return false;
        }
        var insets = (UniWebViewEdgeInsets)obj;
        return (top == insets.top && left == insets.left
                && bottom == insets.bottom && right == insets.right);
    }

    /// <summary>
    /// Operator ==.
    /// </summary>
    /// <param name="inset1">Edge insets on its left.</param>
    /// <param name="inset2">Edge insets on its right.</param>
    public static bool operator ==(UniWebViewEdgeInsets inset1, UniWebViewEdgeInsets inset2) {
        return Equals(inset1, inset2);
    }

    /// <summary>
    /// Operator !=.
    /// </summary>
    /// <param name="inset1">Edge insets on its left.</param>
    /// <param name="inset2">Edge insets on its right.</param>
    public static bool operator !=(UniWebViewEdgeInsets inset1, UniWebViewEdgeInsets inset2) {
        return !Equals(inset1, inset2);
    }
}

/// <summary>
/// This struct defines the message object passed from the web view.
/// Basically, for a url like uniwebview://action?key=value, it means
/// scheme: uniwebview, path: action, args: ["key":"value"]
/// </summary>
/// <description>This struct is a simple parse result for uniWebView
/// url message passing. It simply parses the UniWebView callback URL
/// to readable message struct.</description>
public struct UniWebViewMessage {

    /// <summary>
    /// Initializes a new instance of the <see cref="UniWebViewMessage"/> class.
    /// This struct is a simple parse result for uniWebView url message passing.
    /// It simply parses the UniWebView callback URL to a readable message struct.
    /// </summary>
    /// <param name="rawMessage">A string formatted as uniwebview://path?args.</param>
    public UniWebViewMessage(string rawMessage) : this() {
        this.rawMessage = rawMessage;
        // A string without "://" yields one part and falls through to the error branch.
        var splitter = new[]{"://"};
        var parts = rawMessage.Split(splitter, StringSplitOptions.None);
        if (parts.Length >= 2) {
            scheme = parts[0];
            var rest = string.Empty;
            // Parts after the first are joined with no separator, so any later "://" does not
            // survive into the path or query.
            for (var i = 1; i < parts.Length; i++) {
                rest += parts[i];
            }
            // Only the text before the first '?' is the path and only the text between the first
            // and second '?' is read as the query.
            var pathParts = rest.Split("?"[0]);
            path = pathParts[0];
            args = new Dictionary<string, string>();
            if (pathParts.Length > 1) {
                var queryString = pathParts[1];
                var queryParts = queryString.Split("&"[0]);
                foreach (var query in queryParts) {
                    // Pairs without '=' are skipped. Only the text between the first and second
                    // '=' becomes the value. Keys are not unescaped, and a repeated key keeps its
                    // last value.
                    var kv = query.Split("="[0]);
                    if (kv.Length > 1) {
                        args[kv[0]] = WWW.UnEscapeURL(kv[1]);
                    }
                }
            }
        } else {
            // On this branch scheme, path and args are left null, so callers must check before
            // use.
            Debug.LogError("Bad url scheme. Can not be parsed to UniWebViewMessage: " + rawMessage);
        }
    }

    /// <summary>
    /// Gets the message from UniWebView.
    /// </summary>
    /// <value>The raw message.</value>
    public string rawMessage { get; private set; }

    /// <summary>
    /// Gets the scheme of the callback message.
    /// </summary>
    /// <value>The scheme.</value>
    public string scheme { get; private set; }

    /// <summary>
    /// Gets the path of the callback message.
    /// </summary>
    /// <value>The path.</value>
    public string path { get; private set; }

    /// <summary>
    /// Gets the args of the callback message.
    /// </summary>
    /// <value>The arguments.</value>
    public Dictionary<string, string> args { get; private set; }
}
