/*
 * Opens a web link, either one shared URL or a separate one for Android and for iOS.
 */
using UnityEngine;

public class ApriLinkUrl : MonoBehaviour
{
    [EnableIf("diversificaUrl", false)]
    public string url;

    [Header("Urls diversificati")]
    public bool diversificaUrl;

    [EnableIf("diversificaUrl", true)]
    public string urlAndroid;

    [EnableIf("diversificaUrl", true)]
    public string urlIOS;

    public void ApriLink()
    {
        if (diversificaUrl == false)
        {
            OpenUrl(url);
            return;
        }

        // When diversificaUrl is set, any other platform, including the editor, opens nothing.
        if (Application.platform == RuntimePlatform.Android)
        {
            OpenUrl(urlAndroid);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            OpenUrl(urlIOS);
        }
    }

    private void OpenUrl(string url)
    {
        Application.OpenURL(url);
    }
}
