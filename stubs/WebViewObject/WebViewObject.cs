// Stand-in for unity-webview's WebViewObject: a web page shown over the game. Nothing is shown here: it keeps the
// page it was asked to load, its visibility and its margins, and calls back as a page that loaded.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
    Action<string> onLoaded;

    public string url { get; private set; }
    public bool visible { get; private set; }

    public void Init(Action<string> cb = null, Action<string> err = null, Action<string> httpErr = null, Action<string> started = null,
        Action<string> hooked = null, Action<string> cookies = null, Action<string> ld = null)
    {
        onLoaded = ld;
    }

    public void LoadURL(string url)
    {
        this.url = url;
        onLoaded?.Invoke(url);
    }

    public void SetVisibility(bool v) => visible = v;

    public void SetMargins(int left, int top, int right, int bottom) { }

    public void SetTransform(Bounds bounds) { }
}
