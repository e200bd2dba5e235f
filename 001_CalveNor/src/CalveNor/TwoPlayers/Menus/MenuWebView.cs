using CalveNor.TwoPlayers.Tools;
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using CalveNor.TwoPlayers.Tools.SetHacker;

namespace CalveNor.TwoPlayers.Menus
{
    public class MenuWebView : MenuInterfaccia
    {
        [SerializeField] private protected TMP_Text titleText;
        Traduzione_UI titleL10nUI;

        [SerializeField] RectTransform contentRectTransform;
        [SerializeField] GameObject webViewGameObject;
        WebViewObject webViewObject;

        public StringaTradotta privacyPolicyL10n;
        public StringaTradotta termsL10n;

        string url;

        internal void Awake()
        {
            titleL10nUI = titleText.gameObject.GetComponent<Traduzione_UI>();

#if !(UNITY_WEBGL && !UNITY_EDITOR)
            webViewObject = (new GameObject("WebViewObject")).AddComponent<WebViewObject>();

            webViewObject.Init(
                cb: (msg) => { Debug.Log(string.Format("CallFromJS[{0}]", msg)); },
                err: (msg) => { Debug.LogError(string.Format("CallOnError[{0}]", msg)); },
                httpErr: (msg) => { Debug.LogError(string.Format("CallOnHttpError[{0}]", msg)); },
                started: (msg) => { Debug.Log(string.Format("CallOnStarted[{0}]", msg)); },
                hooked: (msg) => { Debug.Log(string.Format("CallOnHooked[{0}]", msg)); },
                cookies: (msg) => { Debug.Log(string.Format("CallOnCookies[{0}]", msg)); },
                ld: (msg) => { Debug.Log(string.Format("CallOnLoaded[{0}]", msg)); DebugUtils.StartToast(msg, 4f, false); });

            webViewGameObject.gameObject.SetActive(true);
            webViewGameObject.GetComponent<Hint>().hintStrings = new string[] {
                "dapp_tutorial_swipes_go_back"
            };
            webViewGameObject.GetComponent<Hint>().currentHintIndex = 0;
#endif
        }

        internal void ShowWebView()
        {
#if !(UNITY_WEBGL && !UNITY_EDITOR)
            float horizontalRatio = 0;
            float verticalRatio = 0;
#if UNITY_EDITOR
            horizontalRatio = 0.05f;
            verticalRatio = 0.075f;
#elif UNITY_ANDROID
            horizontalRatio = 0.02f;
            verticalRatio = 0.075f;
#elif UNITY_IPHONE
            horizontalRatio = 0.04f;
            verticalRatio = 0.07f;
#endif

            webViewObject.SetMargins(
                (int)(horizontalRatio * Screen.width),
                (int)(verticalRatio * Screen.width),
                (int)(horizontalRatio * Screen.width),
                (int)(verticalRatio * Screen.width)
            );

#if UNITY_EDITOR
            var idx = url.IndexOf("://");
            webViewObject.LoadURL((idx < 0) ? "file://" + url : url);
#else
            Debug.Log(string.Format("[WebViewObject] loading {0}", url));
            webViewObject.LoadURL(url);
#endif

            webViewObject.SetVisibility(true);
            webViewObject.SetTransform(GetRectTransformBounds(contentRectTransform));
#endif
        }

        public override void Chiudi()
        {
            if (webViewObject != null)
                webViewObject.SetVisibility(false);
            webViewGameObject.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }

        internal void InitializePrivacyPolicy()
        {
            url = "https://legal.example/privacy-policy-en.html";
            titleL10nUI.stringaTradottaInput = privacyPolicyL10n;
            titleL10nUI.Traduci();
        }

        internal void InitializeTerms()
        {
            url = "https://legal.example/terms.html";
            titleL10nUI.stringaTradottaInput = termsL10n;
            titleL10nUI.Traduci();
        }

        static Bounds GetRectTransformBounds(RectTransform transform)
        {
            var v0 = new Vector3(float.MaxValue, float.MaxValue);
            var v1 = new Vector3(float.MinValue, float.MinValue);

            var corners = new Vector3[4];
            transform.GetWorldCorners(corners);

            v0.x = Mathf.Min(corners[0].x, v0.x);
            v0.y = Mathf.Min(corners[0].y, v0.y);

            v1.x = Mathf.Max(corners[2].x, v1.x);
            v1.y = Mathf.Max(corners[2].y, v1.y);

            var left = v0.x / Screen.width;
            var top = v0.y / Screen.height;
            var bottom = 1 - v1.y / Screen.height;
            var right = 1 - v1.x / Screen.width;
            var ret = new Bounds();
            ret.SetMinMax(new Vector3(left, top, 0), new Vector3(right, bottom, 0));
            return ret;
        }
    }
}
