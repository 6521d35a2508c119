/*
 * Drives the game's title screen from scene start until it hands off to the next scene.
 * BindChildren looks up the child objects and the AndroidPatcher, and OnReady lays the screen out
 * and starts RunStartupSequence. That sequence waits on a server-name request and then a version
 * check, because each handler clears its coroutine field. A version error stops on a popup.
 * Otherwise ShowTitleIntro runs the intro, and RunIdleTimer picks the tap action from HiveBinder's
 * sync_flag. The nested handler classes hold per-request state for sign-in replies, and they write
 * the chosen server and zip keys to PlayerPrefs before returning to ShowTitleIntro.
 */
using System;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using Core;
using UnityEngine;

[Serializable]
public partial class DFTitleScreen : JObject
{
    public tk2dSpriteCollectionData base_collection_ = null;

    /// <summary>
    /// Static, so it outlives this screen. It is set to true by a successful version check, and by
    /// a successful sign-in whose server differs from Language.ServerName.
    /// </summary>
    [NonSerialized]
    public static bool json_data_downloaded_ = false;

    private JSprite background0;
    private JSprite background1;
    private JSprite logoSprite;
    private JAnimatedSprite loadingDots;
    private DFPartyHPMeter progressMeter;
    private JSprite progressMeterLabel;
    private DFButton2 facebookButton;
    private Vector4 facebookButtonRect;
    private DFButton2 snsButton;
    private JDynamicText snsButtonLabel;
    private DFButton2 googleButton;
    private Vector4 googleButtonRect;
    /// <summary>
    /// introStarted separates the first ShowTitleIntro, which sets up the backgrounds, logo and
    /// sound, from later calls, which only restart the idle timer.
    /// </summary>
    private bool introStarted;
    private bool titleShown;
    private bool updateChecked;
    private bool fadingIn;
    /// <summary>
    /// Fade state for TickAnimations: fadeTime counts seconds since RunStartupSequence set
    /// fadingIn, and fadeFrom0 and fadeFrom1 weight the two backgrounds.
    /// </summary>
    private float fadeTime = 0.0f;
    private float fadeFrom1 = 4.0f;
    private float fadeFrom0 = 2.5f;
    private bool loadingProgressActive = false;
    private float loadingTime = 0.0f;
    /// <summary>
    /// Last half-second step at which the load meter was redrawn. TickAnimations skips a frame
    /// whose step equals this value.
    /// </summary>
    private int lastProgressStep = 2;
    /// <summary>
    /// Set by LoadNextScene before loadingProgressActive turns on, so TickAnimations never reads
    /// its progress while it is null.
    /// </summary>
    private AsyncOperation sceneLoad;
    private AudioSource introSound;
    private AudioSource secondSound;
    private bool bgmMuted = false;
    private bool seEnabled = false;
    private JRectangle loadingRoot;
    private JSprite loadingLabel;

    private JDynamicText versionText;
    private JDynamicText nowLoadingText;
    private JDynamicText progressText;

    private JObject popupWindow;
    private DFButton2 popupButton;
    private JDynamicText popupText;

    private JObject dialogLayer;

    /// <summary>
    /// Counts the failures reported to ShowRetryDialog. The count is shown in its popup and is
    /// never reset here.
    /// </summary>
    private int loginRetryCount = 0;

    /// <summary>
    /// Each handle is non-null while its request is pending. RunStartupSequence polls the handle
    /// until OnServerNameResponse or OnVersionCheckResponse sets it back to null.
    /// </summary>
    private Coroutine
        serverNameRequest = null,
        versionCheckRequest = null;
    /// <summary>
    /// Filled only by a failed version check. A non-null versionErrorMessage stops
    /// RunStartupSequence, and updateUrl, when present, is opened by the popup's button.
    /// </summary>
    private string
        versionErrorMessage,
        updateUrl;

    private AndroidPatcher patcher;

    /// <summary>
    /// Set true only after the version check passes. ShowTitleIntro and ReloginIfPatched do nothing
    /// before then.
    /// </summary>
    private bool patchEnabled = false;
    private int versionCode;

    /// <summary>
    /// Maps a uuid to its stored account entry for RequestVideoServerLogin, which reads one entry
    /// and then drops the whole map.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, object>> videoUuidMap = null;

    //# LIFECYCLE ---------------------------------- #//
    public override void BindChildren()
    {
        // Looks up each child by its scene name. A name missing from the scene leaves the field
        // null, and the calls below would then throw.
        background0 = (JSprite)__nf2b7ac36c085b4414e994c3a("simple_background_0");
        background1 = (JSprite)__nf2b7ac36c085b4414e994c3a("simple_background_1");
        logoSprite = (JSprite)__nf2b7ac36c085b4414e994c3a("middle_double_image_Symbol_logo");
        progressMeter = (DFPartyHPMeter)__nf2b7ac36c085b4414e994c3a("gaze_gauge_tasyo");
        progressMeterLabel = (JSprite)__nf2b7ac36c085b4414e994c3a("gaze_gauge_tasyo_label");
        versionText = (JDynamicText)__nf2b7ac36c085b4414e994c3a("Txt_version");
        nowLoadingText = (JDynamicText)__nf2b7ac36c085b4414e994c3a("gaze_gauge_tasyo_nowLoading");

        progressText = (JDynamicText)__nf2b7ac36c085b4414e994c3a("txt_progress");

        facebookButton = (DFButton2)__nf2b7ac36c085b4414e994c3a("facebook_login_button");
        snsButton = (DFButton2)__nf2b7ac36c085b4414e994c3a("sns_login2_button");
        snsButtonLabel = (JDynamicText)snsButton.__nf2b7ac36c085b4414e994c3a("label");

        // The same call with false runs on every element of the title before the startup sequence
        // passes true to any of them.
        background0.__naa885d1d2fc9879a4af1d726(false);
        background1.__naa885d1d2fc9879a4af1d726(false);
        logoSprite.__naa885d1d2fc9879a4af1d726(false);
        progressMeter.__naa885d1d2fc9879a4af1d726(false);
        versionText.__naa885d1d2fc9879a4af1d726(false);
        facebookButton.__naa885d1d2fc9879a4af1d726(false);
        // The button rectangles are read here so they are kept as the layout was before any
        // change.
        facebookButtonRect = facebookButton.__n37421fb83261f3ac6e20752a();
        snsButton.__naa885d1d2fc9879a4af1d726(false);

        googleButton = (DFButton2)__nf2b7ac36c085b4414e994c3a("via_google_login_button");
        googleButtonRect = googleButton.__n37421fb83261f3ac6e20752a();
        googleButton.__naa885d1d2fc9879a4af1d726(false);

        popupWindow = __nf2b7ac36c085b4414e994c3a("PopUpWindowGT");
        popupText = (JDynamicText)popupWindow.__n25537ca1b3e6d7e7066c7690("Text1");
        popupButton = (DFButton2)popupWindow.__nf2b7ac36c085b4414e994c3a("buttonA");

        dialogLayer = __nf2b7ac36c085b4414e994c3a("dialog_layer");

        popupWindow.__naa885d1d2fc9879a4af1d726(false);
        dialogLayer.__naa885d1d2fc9879a4af1d726(false);

        // volume_bgm defaults to 0, so a player with no saved setting counts as muted. volume_se
        // defaults to 1, so sound effects count as enabled.
        bgmMuted = PlayerPrefs.GetInt("volume_bgm", 0) == 0;
        seEnabled = PlayerPrefs.GetInt("volume_se", 1) == 1;

        loadingRoot = (JRectangle)__nf2b7ac36c085b4414e994c3a("ROOT_LoadingAnimation");
        loadingLabel = (JSprite)loadingRoot.__nf2b7ac36c085b4414e994c3a("middle_double_image_Symbol_logo");
        loadingDots = (JAnimatedSprite)loadingRoot.__nf2b7ac36c085b4414e994c3a("txt_progress_dot");

        Debug.Log("PATCH2");
        // Reuses an existing AndroidPatcher object so a scene reload does not create a second one.
        // A new object gets the component added to it.
        GameObject _null_obj = GameObject.Find("AndroidPatcher");
        if (_null_obj == null)
        {
            _null_obj = new GameObject("AndroidPatcher");
            patcher = _null_obj.AddComponent<AndroidPatcher>();
        }
        else
        {
            patcher = _null_obj.GetComponent<AndroidPatcher>();
        }

        // Read once here. RunStartupSequence sends this value in the version check.
        versionCode = ReadNativeVersionCode();
    }

    /// <summary>
    /// Once every object of the scene has started, the title lays itself out for the screen,
    /// which starts the startup sequence.
    /// </summary>
    public override void OnReady()
    {
        LayoutForScreen();
    }

    /// <summary>
    /// The title's own animation (the fade-in and the load meter) moves on each frame.
    /// </summary>
    public override void UpdateAnimation(float dt)
    {
        TickAnimations(dt);
    }

    /// <summary>
    /// Widens the layout on screens wider than 960. sideWidth grows linearly from 192 at 960 to 320
    /// at 1280. For example, a width of 1120 gives (160 / 320) * 128 + 192 = 256. Each call also
    /// starts another RunStartupSequence, which registers the HiveBinder handlers again.
    /// </summary>
    public virtual void LayoutForScreen()
    {
        JObject leftWindow = __nf2b7ac36c085b4414e994c3a("left_window");
        JObject rightWindow = __nf2b7ac36c085b4414e994c3a("right_window");

        Vector2 screenSize = TouchInput.__n2f0fd1e89b8de1d57292742e();
        if (screenSize.x > 960)
        {
            var sideWidth = (int)((screenSize.x - 960) / (1280 - 960) * 128 + 192);

            leftWindow.__naa885d1d2fc9879a4af1d726(true);
            rightWindow.__naa885d1d2fc9879a4af1d726(true);

            leftWindow.__n0ce3940bebf2b22a5d2108ec(new Vector4(640, 0, sideWidth, 200));
            leftWindow.__n9883f0e5243f679c63323ba7(new Vector4(320, 750, -sideWidth, 200));

            rightWindow.__n0ce3940bebf2b22a5d2108ec(new Vector4(640, 0, sideWidth, 200));
            rightWindow.__n9883f0e5243f679c63323ba7(new Vector4(960, 0, 200, 200));

            this.__n9883f0e5243f679c63323ba7(new Vector4(640.0f, 345, 1280, 720));
        }
        else
        {
            leftWindow.__naa885d1d2fc9879a4af1d726(false);
            rightWindow.__naa885d1d2fc9879a4af1d726(false);

            this.__n9883f0e5243f679c63323ba7(new Vector4(640.0f, 345, 1280, 720));
        }

        StartCoroutine_Auto(RunStartupSequence());
    }

    /// <summary>
    /// Both button handlers and the startup sequence report through this popup. a is the text or
    /// code given to SetCode, b fills its arguments, and c becomes the button's action. The
    /// handlers that close the popup pass false to the same two objects this method passes true.
    /// </summary>
    private void ShowPopup(string a, string[] b, Boo.Lang.ICallable c)
    {
        dialogLayer.__naa885d1d2fc9879a4af1d726(true);
        popupWindow.__naa885d1d2fc9879a4af1d726(true);
        popupText.SetCode(a, b);
        popupButton.__n92eba72bd612cf1d4846597b(c);
    }

    /// <summary>
    /// HiveBinder.initialize runs on every call, even before patchEnabled is set. Every caller
    /// after startup, including the sign-in handlers, reaches the intro through here.
    /// </summary>
    public virtual void ShowTitleIntro()
    {
        facebookButton.__naa885d1d2fc9879a4af1d726(false);
        googleButton.__naa885d1d2fc9879a4af1d726(false);

        HiveBinder.initialize();

        if (!patchEnabled)
        {
            return;
        }

        titleShown = true;

        // Only the first call sets up and shows the backgrounds and logo and plays the intro
        // sound. Later calls go to the else branch, which only clears the tap action and restarts
        // RunIdleTimer. That lets RunIdleTimer read sync_flag again after a sign-in.
        if (!introStarted)
        {
            background0.__n7f5465b4bea12e7c94f8ff2e();
            background0.__na5d1bfc41f7c667e3904d7c6(0.5f);
            background0.__naa885d1d2fc9879a4af1d726(true);

            background1.__n7f5465b4bea12e7c94f8ff2e();
            background1.__na5d1bfc41f7c667e3904d7c6(0.5f);
            background1.__naa885d1d2fc9879a4af1d726(true);

            Vector2 screenSize = this.__nabaf3907d9d8ae0f0abff3e5();
            Vector2 backgroundSize = background0.__nbeead77994cf573341ec17b5();
            logoSprite.__n9883f0e5243f679c63323ba7(new Vector4(480f, 100f, -30, MathUtil.ScaleLength(this.__nabaf3907d9d8ae0f0abff3e5(), 960f, 30f)));
            logoSprite.__n7f5465b4bea12e7c94f8ff2e();
            logoSprite.__na5d1bfc41f7c667e3904d7c6(0.5f);
            logoSprite.__naa885d1d2fc9879a4af1d726(true);

            logoSprite.__nf4078feff3099697b696ac32(0f);

            if (seEnabled)
            {
                introSound.Play(0UL);
            }
            introStarted = true;

            // The tap action is cleared until RunIdleTimer sets a new one a second later.
            this.__n92eba72bd612cf1d4846597b(null);

            StartCoroutine_Auto(RunIdleTimer());
        }
        else
        {
            this.__n92eba72bd612cf1d4846597b(null);
            Coroutine cb = StartCoroutine_Auto(RunIdleTimer());
        }
    }

    /// <summary>
    /// Each frame, this advances the background fade and, during a scene load, the load meter. Any
    /// exception in either part invalidates the installed version through the patcher and reloads
    /// scene 0.
    /// </summary>
    public virtual void TickAnimations(float a)
    {
        try
        {
            if (fadingIn)
            {
                fadeTime += a;
                // dy stays below 0 for the first second, so the colours are left alone until then.
                // When fadeTime reaches 8.5, dy = (8.5 - 1) / 3 = 2.5 and fadingIn ends.
                var dy = (fadeTime - 1f) / 3f;
                if (dy >= 0)
                {
                    float alpha0 = fadeFrom0 * (2.5f - dy) + dy;
                    float alpha1 = fadeFrom1 * (2.5f - dy) + dy;
                    if (alpha0 > 1) alpha0 = 1;
                    if (alpha1 > 1) alpha1 = 1;

                    background1.SetColor(new Color(alpha1, alpha1, alpha1));
                    background0.SetColor(new Color(alpha0, alpha0, alpha0));

                    if (dy >= 2.5f)
                        fadingIn = false;
                }
            }

            if (loadingProgressActive)
            {
                loadingTime += a;
                // The meter is redrawn at most once per half-second step. The return also skips
                // the rest of this try block for that frame, and the fade above has already run.
                var tempo = (int)(loadingTime / 0.5f);
                if (lastProgressStep == tempo)
                {
                    return;
                }

                lastProgressStep = tempo;

                // Maps load progress from 0 to 1 onto the meter range 40 to 94. For example,
                // progress 0.5 gives 40 + 0.5 * 54 = 67, and the value is capped at 94.
                var i = (int)(40 + sceneLoad.progress * (94 - 40));
                if (i > 94)
                    i = 94;
                ((JMeter)progressMeter).__ne707bb0255363ce4af4d59c8((float)i, 0f);
            }
        }
        catch (Exception e)
        {
            Debug.LogError("esbu_dmk." + e);
            patcher.InvalidateVersion();
            Debug.LogWarning("pkv_mww: resetting install...");
            Application.LoadLevel(0);
        }
    }

    //# SYSTEM NAVIGATION BAR (Android 4.x) -------- #//
    public virtual void SendNativeEventOne()
    {
        // Calls the Java helper's changeSystemUiVisibilityHideNavigation with the current Unity
        // activity, then disposes the three JNI references.
        AndroidJavaClass uco = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jactivity = uco.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaClass UtilityUnity = new AndroidJavaClass("com.miravia.immersive.UtilityUnity");
        UtilityUnity.CallStatic("changeSystemUiVisibilityHideNavigation", new object[] { jactivity });
        UtilityUnity.Dispose();
        jactivity.Dispose();
        uco.Dispose();
    }

    public virtual void SendNativeEventTwo()
    {
        // The same pattern as SendNativeEventOne, but it calls
        // changeSystemUiVisibilitySystemNavigation.
        AndroidJavaClass uco = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jactivity = uco.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass UtilityUnity = new AndroidJavaClass("com.miravia.immersive.UtilityUnity");
        UtilityUnity.CallStatic("changeSystemUiVisibilitySystemNavigation", new object[] { jactivity });
        UtilityUnity.Dispose();
        jactivity.Dispose();
        uco.Dispose();
    }

    public virtual void SendNativeEventThree()
    {
        // The same pattern again, but it calls changeSystemUiVisibilityOriginal.
        AndroidJavaClass uco = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jactivity = uco.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass UtilityUnity = new AndroidJavaClass("com.miravia.immersive.UtilityUnity");
        UtilityUnity.CallStatic("changeSystemUiVisibilityOriginal", new object[] { jactivity });
        UtilityUnity.Dispose();
        jactivity.Dispose();
        uco.Dispose();
    }

    public virtual int ReadNativeVersionCode()
    {
        // Below SDK level 19, no Java call is made and the version code is 0. Otherwise the
        // activity method named by ScriptLoader is called with the store package name, and its int
        // becomes the code.
        int n = GetAndroidSdkVersion();
        int result;
        if (n >= 19)
        {
            AndroidJavaClass uco = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jactivity = uco.GetStatic<AndroidJavaObject>("currentActivity");
            int code = jactivity.Call<int>(ScriptLoader.cda(253134), new object[] { "com.android.vending" });
            jactivity.Dispose();
            uco.Dispose();
            result = code;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    public virtual void SendNativeStringArrayEvent()
    {
        // Only on SDK level 19 or higher does this call the activity's immersive method, with a
        // one-element package array and 0.
        int n = GetAndroidSdkVersion();
        if (n >= 19)
        {
            AndroidJavaClass uco = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jactivity = uco.GetStatic<AndroidJavaObject>("currentActivity");
            jactivity.Call("immersive", new object[] { new string[] { "com.android.vending" }, 0 });
            jactivity.Dispose();
            uco.Dispose();
        }
    }

    public virtual int GetAndroidSdkVersion()
    {
        // Reads the Android SDK_INT constant through JNI.
        AndroidJavaClass cls_Build_VERSION = new AndroidJavaClass("android.os.Build$VERSION");
        return cls_Build_VERSION.GetStatic<int>("SDK_INT");
    }

    //# NETWORK ASSISTANCE ------------------------- #//

    public virtual void StartLoginCoroutine(string uuid, string server_name)
    {
        // HiveBinder.login_cb calls this after a platform sign-in. The sign-in runs as a
        // coroutine, and its handle is not kept.
        Coroutine cb = __nbfce63de1d968e6fe96eeff1(LoginRequestSequence(uuid, server_name));
    }

    public virtual void StartFetchAccountCoroutine(string facebook_id, string user_id)
    {
        // Runs FetchAccountSequence, which makes user_id the device id for the login.
        Coroutine cb = __nbfce63de1d968e6fe96eeff1(FetchAccountSequence(facebook_id, user_id));
    }

    public virtual void RequestVideoServerLogin(string uuid, string server_name)
    {
        System.Collections.Generic.Dictionary<string, object> _logindata;

        ServerNameHolder holder = new ServerNameHolder();
        // The dictionary indexer throws if uuid is not in videoUuidMap. If the entry is null, the
        // default Language.ServerName is kept. Otherwise its last_server_name is used, which
        // becomes null if that value is not a string.
        _logindata = videoUuidMap[uuid];
        holder.ServerName = Language.ServerName;
        if (_logindata != null) holder.ServerName = _logindata["last_server_name"] as string;
        // The map is dropped before the request is sent, so it serves one request only.
        videoUuidMap = null;
        // Sent with EXCEPTION_FORCE_RESET. ServerNameCallbackHandler receives the holder, so its
        // reply handling knows which server was chosen.
        Coroutine response_cb = DFNetwork.GetInstance().__nc12e4186f7d657a96bedc0d0(holder.ServerName, uuid, server_name, DFNetwork.EXCEPTION_FORCE_RESET, new CompilerGenerated.ResultCallback(new ServerNameCallbackHandler(this, holder).OnResponse));
    }

    public virtual void ShowRetryDialog()
    {
        // The count is raised before it is formatted, so the first failure shows 1.
        loginRetryCount += 1;
        DFGA.GetInstance().__n1f18d650d205d71d934c3646("resource_conduct", "error", "failed_to_facebook_login", 1L);
        DFTitleScreen screen = this;
        string a = ScriptLoader.cda(253410);
        string[] b = new string[1];
        b[0] = loginRetryCount.ToString();
        // The popup's button retries the platform initialization through RetryHiveInitialize.
        screen.ShowPopup(a, b, new CompilerGenerated.VoidCallback(RetryHiveInitialize));
    }

    public virtual void ShowLoginFailDialog()
    {
        DFTitleScreen screen = this;
        DFGA.GetInstance().__n1f18d650d205d71d934c3646("resource_conduct", "error", "failed_to_google_login", 1L);
        // The text is fixed, with no arguments. The button signs out through LogoutThroughSns, and
        // HandleLogoutAndRelogin then signs in again.
        screen.ShowPopup("Google login failed!\n(Retry Count: 0)", new string[] { }, new CompilerGenerated.VoidCallback(LogoutThroughSns));
    }

    public virtual void HandleLogoutAndRelogin()
    {
        // Removes itself from logout_cb before signing in again, so the handler LogoutThroughSns
        // added runs once for each time it is added.
        Debug.LogError("Fail Hive logout");
        HiveBinder.logout_cb -= new HiveBinder.HiveLogoutCallBack(this.HandleLogoutAndRelogin);
        HiveBinder.sns_login(null);
    }

    public virtual void HandleLogoutFallback()
    {
        Debug.LogError("Fail hive logout");
        // The same steps as HandleLogoutAndRelogin, but this method removes its own delegate.
        HiveBinder.logout_cb -= new HiveBinder.HiveLogoutCallBack(this.HandleLogoutFallback);
        HiveBinder.sns_login(null);
    }

    /// <summary>
    /// Like every reply handler here, this treats a falsy error object with status 400 as success.
    /// On success, veemod_servername is applied after override_servername, so it wins when both are
    /// present. Only veemod_servername is also saved to PlayerPrefs as socialservice_sname.
    /// </summary>
    internal void OnServerNameResponse(object a, int b, System.Collections.Generic.Dictionary<string, object> c)
    {
        if (!RuntimeServices.ToBool(a) && b == 400)
        {
            string first = Language.ServerName;

            if (c.ContainsKey("override_servername"))
            {
                string override_servername = c["override_servername"] as string;
                Debug.Log("CEXORIDE V1: " + override_servername + " TODO RM");
                Language.ServerNameFromServer = override_servername;
            }

            if (c.ContainsKey("veemod_servername"))
            {
                string veemod_servername = c["veemod_servername"] as string;
                Debug.LogWarning("CAT VEEMOD SERVERNAME:" + veemod_servername + " TODO RM");
                PlayerPrefs.SetString("socialservice_sname", veemod_servername);
                PlayerPrefs.Save();
                Language.ServerNameFromServer = veemod_servername;
            }

            // If the server name differs from the one read before, Localizer and DFNetwork are
            // each called once to reload for the new server.
            if (Language.ServerName != first)
            {
                Debug.Log("Language.ServerName is changed.");
                Localizer.GetInstance().__n2f0fd1e89b8de1d57292742e();
                DFNetwork.GetInstance().__n8f11b05da785e43e713d0377();
            }
        }
        else
        {
            object message;
            // The logged failure text comes from the error object first, then the reply's reason,
            // then a fixed message.
            if (RuntimeServices.ToBool(a))
            {
                message = a;
            }
            else if (c != null && c.ContainsKey("reason"))
            {
                message = c["reason"];
            }
            else
            {
                message = "Facebook/Google Login Fail";
            }
            Debug.LogError(message);
        }
        // This must be cleared on every path, or RunStartupSequence waits forever on its first
        // loop.
        serverNameRequest = null;
    }

    /// <summary>
    /// On failure, versionErrorMessage is taken from the reply's reason when one exists, or from a
    /// ScriptLoader text otherwise. If reason exists but is not a string, the message stays null
    /// and startup carries on as if the check had passed.
    /// </summary>
    internal void OnVersionCheckResponse(object a, int b, System.Collections.Generic.Dictionary<string, object> c)
    {
        if (!RuntimeServices.ToBool(a) && b == 400)
        {
            json_data_downloaded_ = true;
        }
        else
        {
            object message;
            if (RuntimeServices.ToBool(a))
            {
                message = a;
            }
            else if (c != null && c.ContainsKey("reason"))
            {
                message = c["reason"];
            }
            else
            {
                message = ScriptLoader.cda(253935);
            }
            Debug.LogError(message);

            if (c != null && c.ContainsKey("reason"))
            {
                versionErrorMessage = c["reason"] as string;
                // The update link is read only when a reason came with it. Without a link,
                // OpenUpdateUrl quits instead.
                if (c.ContainsKey(ScriptLoader.cda(195756)))
                {
                    updateUrl = c[ScriptLoader.cda(195756)] as string;
                }
            }
            else
            {
                versionErrorMessage = ScriptLoader.cda(186547);
            }
        }
        // Releases RunStartupSequence's second wait loop. Like serverNameRequest, it is cleared on
        // both paths.
        versionCheckRequest = null;
    }

    internal void NoOpHandler(string a) { }

    /// <summary>
    /// Plays the intro sound only if ShowTitleIntro has not yet started the intro.
    /// </summary>
    internal void PlayIntroSound()
    {
        if (!introStarted)
        {
            introSound.Play(0UL);
        }
    }

    /// <summary>
    /// Always returns false. Clearing the flag makes the next ShowTitleIntro run the full
    /// first-time setup again.
    /// </summary>
    internal bool ClearIntroStarted()
    {
        bool result = false;
        introStarted = false;
        return result;
    }

    internal void OpenUpdateUrl()
    {
        if (updateUrl != null)
        {
            Application.OpenURL(updateUrl);
        }
        else
        {
            Application.Quit();
        }
    }

    internal void QuitApplication()
    {
        Application.Quit();
    }

    /// <summary>
    /// A tap before the version check passes does nothing, because patchEnabled is still false.
    /// </summary>
    internal void ReloginIfPatched()
    {
        if (patchEnabled)
        {
            HiveBinder.sns_login(null);
        }
    }

    internal void SnsLogin()
    {
        HiveBinder.sns_login(null);
    }

    /// <summary>
    /// Saving patch_bypass as 1 sends later startups straight to ShowTitleIntro, skipping this
    /// step.
    /// </summary>
    internal void MarkFirstRunDone()
    {
        PlayerPrefs.SetInt("patch_bypass", 1);
        PlayerPrefs.Save();
        ShowTitleIntro();
    }

    internal void RetryNativeArrayEvent()
    {
        SendNativeStringArrayEvent();
    }

    internal void QuitFromDialog()
    {
        Application.Quit();
    }

    /// <summary>
    /// Closes the popup after a failed login by passing false to the two objects ShowPopup switched
    /// with true. ShowDialogPanel below does the same.
    /// </summary>
    internal void ShowNetworkErrorPanel()
    {
        dialogLayer.__naa885d1d2fc9879a4af1d726(false);
        popupWindow.__naa885d1d2fc9879a4af1d726(false);
    }

    internal void ShowDialogPanel()
    {
        dialogLayer.__naa885d1d2fc9879a4af1d726(false);
        popupWindow.__naa885d1d2fc9879a4af1d726(false);
    }

    /// <summary>
    /// Closes the popup, then asks HiveBinder to run its initialization again.
    /// </summary>
    internal void RetryHiveInitialize()
    {
        dialogLayer.__naa885d1d2fc9879a4af1d726(false);
        popupWindow.__naa885d1d2fc9879a4af1d726(false);
        HiveBinder.instance().retry_initialize();
    }

    internal void LogoutThroughSns()
    {
        dialogLayer.__naa885d1d2fc9879a4af1d726(false);
        popupWindow.__naa885d1d2fc9879a4af1d726(false);
        // The handler is added before sns_logout so that the logout callback can reach it.
        HiveBinder.logout_cb += new HiveBinder.HiveLogoutCallBack(this.HandleLogoutAndRelogin);

        HiveBinder.sns_logout();
    }

    /// <summary>
    /// The title's start: the backgrounds fade in and the platform's sign-in callbacks are
    /// registered. The server's name is asked, then the version checked, each waited for until its
    /// handler clears the request. A version error stops here on a popup whose button opens the
    /// update page; otherwise the first run is marked (patch_bypass) and the intro shown.
    /// </summary>
    private System.Collections.IEnumerator RunStartupSequence()
    {
        // Starts the background fade that TickAnimations runs.
        fadingIn = true;
        fadeTime = 0f;
        // These three handlers stay registered until a successful sign-in in LoginCallbackHandler
        // removes them. The other-model branch removes only login_cb.
        HiveBinder.login_cb += new HiveBinder.HiveLoginCallBack(StartLoginCoroutine);
        HiveBinder.initialize_fail_cb += new HiveBinder.HiveInitCallBack(ShowRetryDialog);
        HiveBinder.hive_login_fail_cb += new HiveBinder.HiveInitCallBack(ShowLoginFailDialog);
        snsButton.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(SnsLogin));
        serverNameRequest = DFNetwork.GetInstance().RequestServerName(DFNetwork.EXCEPTION_CB, new CompilerGenerated.ResultCallback(OnServerNameResponse));
        // Each wait ends only when the matching handler sets its field to null.
        while (serverNameRequest != null)
            yield return null;
        versionCheckRequest = DFNetwork.GetInstance().CheckVersion(versionCode, DFNetwork.EXCEPTION_CB, new CompilerGenerated.ResultCallback(OnVersionCheckResponse));
        while (versionCheckRequest != null)
            yield return null;
        if (versionErrorMessage != null)
        {
            ShowPopup(versionErrorMessage, new string[] { }, new CompilerGenerated.VoidCallback(OpenUpdateUrl));
            yield break;
        }
        // Both flags are set only after both requests have returned and no version error is
        // pending.
        patchEnabled = true;
        updateChecked = true;
        if (PlayerPrefs.GetInt("patch_bypass", 0) == 0)
            MarkFirstRunDone();
        else
            ShowTitleIntro();
    }

    /// <summary>
    /// After a second on the title, a tap signs in through the platform, or, once signed in, loads
    /// the next scene.
    /// </summary>
    private System.Collections.IEnumerator RunIdleTimer()
    {
        yield return new WaitForSeconds(1f);
        // sync_flag is read once, after the one-second wait. Once a sign-in handler has set it,
        // the next ShowTitleIntro restarts this timer and a tap loads the next scene. Before that,
        // a tap tries to sign in.
        this.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(HiveBinder.instance().sync_flag ? LoadNextScene : ReloginIfPatched));
    }

    /// <summary>
    /// Loads the scene after the title's (scene 1) in the background with the loading animation up;
    /// TickAnimations moves the meter with the load, and DFGame takes the loaded scene over.
    /// </summary>
    private void LoadNextScene()
    {
        // The tap action is cleared first so a second tap cannot start another load.
        this.__n92eba72bd612cf1d4846597b(null);
        foreach (JObject shown in new JObject[] { loadingRoot, loadingDots, nowLoadingText, progressText, progressMeter })
            shown.__naa885d1d2fc9879a4af1d726(true);
        // sceneLoad is assigned before loadingProgressActive is set, because TickAnimations reads
        // its progress as soon as the flag is true.
        sceneLoad = Application.LoadLevelAsync(1);
        loadingProgressActive = true;
        DFGame game = FindObjectOfType<DFGame>();
        // Expects a DFGame in the scene. The load is run as a coroutine on that object.
        game.StartCoroutine(game.TakeOver(sceneLoad));
    }

    /// <summary>
    /// Signs the platform's account in on the server it names (this game's server when it names
    /// none); LoginCallbackHandler goes on with the reply.
    /// </summary>
    private System.Collections.IEnumerator LoginRequestSequence(string uuid, string server_name)
    {
        ServerLoginData data = new ServerLoginData();
        // An empty or null server_name falls back to Language.ServerName. The raw server_name is
        // still sent as its own argument.
        new LoginDataCapture(data).Capture(string.IsNullOrEmpty(server_name) ? Language.ServerName : server_name, null);
        // Yielding the request makes this sequence end only when the request coroutine ends.
        yield return DFNetwork.GetInstance().__nc12e4186f7d657a96bedc0d0(data.ServerName, uuid, server_name, DFNetwork.EXCEPTION_CB, new CompilerGenerated.ResultCallback(new LoginCallbackHandler(data, this).OnLoginResult));
    }

    /// <summary>
    /// Keeps the account's ids and signs the user in as the platform's sign-in does.
    /// </summary>
    private System.Collections.IEnumerator FetchAccountSequence(string facebook_id, string user_id)
    {
        // This is not an iterator. It returns LoginRequestSequence's enumerator directly, with
        // user_id as the uuid and no server name, so the login uses Language.ServerName.
        // facebook_id is stored as AccountName but does not reach the request.
        AccountData data = new AccountData();
        new AccountDataSetter(data).SetAccount(facebook_id, null);
        new AccountMetaSetter(data).SetDevice(user_id, null);
        return LoginRequestSequence(data.DeviceId, null);
    }

    [Serializable]
    internal sealed class UrlHolder
    {
        internal string Url;
    }

    /// <summary>
    /// Shared by LoginDataCapture, which fills it before the request, and LoginCallbackHandler,
    /// which reads ServerName from it when the reply arrives.
    /// </summary>
    [Serializable]
    internal sealed class ServerLoginData
    {
        internal string ServerName;
        internal System.Collections.Generic.Dictionary<string, object> Response;
    }

    /// <summary>
    /// Shared by every ProbeStarter and ProbeCallbackHandler in one round of probes. Responses must
    /// already have an entry at each probed index, because the list indexer throws otherwise.
    /// </summary>
    [Serializable]
    internal sealed class ServerProbeState
    {
        internal DFNetwork Network;
        internal System.Collections.Generic.List<string> ServerNames;
        internal System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>> Responses;
        /// <summary>
        /// Counts the probes still awaited. The first successful probe sets it to 0 at once. For
        /// example, with 3 probes, a failed reply leaves 2, and a successful one then sets 0.
        /// </summary>
        internal int pendingCount;
        internal string Token;
    }

    [Serializable]
    internal sealed class AccountData
    {
        internal string AccountName;
        internal System.Collections.Generic.Dictionary<string, object> AccountProfile;
        internal string DeviceId;
        internal System.Collections.Generic.Dictionary<string, object> DeviceInfo;
    }

    [Serializable]
    internal sealed class ServerNameHolder
    {
        internal string ServerName;
    }

    [Serializable]
    internal sealed class IndexHolder
    {
        internal int Index;
    }

    /// <summary>
    /// Opens the link held in the shared UrlHolder when OpenUrl is called, reading Url at that
    /// moment.
    /// </summary>
    [Serializable]
    internal sealed class UrlOpener
    {
        internal UrlHolder UrlData;

        public UrlOpener(UrlHolder a) => UrlData = a;

        public void OpenUrl() => Application.OpenURL(UrlData.Url);
    }

    [Serializable]
    internal sealed class LoginDataCapture
    {
        internal ServerLoginData LoginData;

        public LoginDataCapture(ServerLoginData a) => LoginData = a;

        public void Capture(string a, System.Collections.Generic.Dictionary<string, object> b)
        {
            LoginData.ServerName = a;
            LoginData.Response = b;
        }
    }

    [Serializable]
    internal sealed class LoginCallbackHandler
    {
        internal ServerLoginData LoginData;
        internal DFTitleScreen Owner;

        public LoginCallbackHandler(ServerLoginData a, DFTitleScreen b)
        {
            LoginData = a;
            Owner = b;
        }

        /// <summary>
        /// A failure whose reason is LOGIN_OTHER_MODEL_DATA_MSG still goes on to the title, after
        /// first moving any pending zip_download_temp into its permanent keys. Any other failure
        /// shows the network message and signs out. On success, only login_cb remains registered
        /// when this returns on that other-model path.
        /// </summary>
        public void OnLoginResult(object a, int b, System.Collections.Generic.Dictionary<string, object> c)
        {
            if (RuntimeServices.ToBool(a) || b != 400)
            {
                if (c != null && c.ContainsKey("reason") && c["reason"] as string == "LOGIN_OTHER_MODEL_DATA_MSG")
                {
                    if (PlayerPrefs.GetString("zip_download_temp", string.Empty) != string.Empty)
                    {
                        // The pending value is copied to the per-server key and to zip_download,
                        // and then the temporary key is emptied. For this reason, the copy happens
                        // only when the temporary value is not empty.
                        PlayerPrefs.SetString("zip_download_country_" + Language.ServerName, PlayerPrefs.GetString("zip_download_temp", string.Empty));
                        PlayerPrefs.SetString("zip_download", PlayerPrefs.GetString("zip_download_temp", string.Empty));
                        PlayerPrefs.SetString("zip_download_temp", string.Empty);
                        PlayerPrefs.Save();
                    }
                    HiveBinder.login_cb -= new HiveBinder.HiveLoginCallBack(Owner.StartLoginCoroutine);
                    HiveBinder.instance().sync_flag = true;
                    Owner.ShowTitleIntro();
                }
                else
                {
                    Owner.ShowPopup(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(a, c), new string[] { }, new CompilerGenerated.VoidCallback(Owner.ShowNetworkErrorPanel));
                    HiveBinder.sns_logout();
                }
            }
            else
            {
                // On success, the zip key is optional here. When it is present, its value is saved
                // together with the server signed into.
                if (c.ContainsKey("zip_download_temp"))
                {
                    if (Language.ServerName != LoginData.ServerName)
                    {
                        DFTitleScreen.json_data_downloaded_ = true;
                    }
                    string valueDownloadZip = c["zip_download_temp"] as string;
                    PlayerPrefs.SetString("zip_download_temp", valueDownloadZip);
                    PlayerPrefs.SetString("socialservice_sname", LoginData.ServerName);
                    PlayerPrefs.Save();
                    // Substring(4, 4) needs a value of at least 8 characters, or it throws.
                    Debug.Log("Will use_zip_ " + valueDownloadZip.Substring(4, 4) + " in " + LoginData.ServerName);
                    Localizer.GetInstance().__n2f0fd1e89b8de1d57292742e();
                    DFNetwork.GetInstance().__n8f11b05da785e43e713d0377();
                }
                // All three handlers added by RunStartupSequence are removed, so later platform
                // events no longer reach this screen.
                HiveBinder.login_cb -= new HiveBinder.HiveLoginCallBack(Owner.StartLoginCoroutine);
                HiveBinder.initialize_fail_cb -= new HiveBinder.HiveInitCallBack(Owner.ShowRetryDialog);
                HiveBinder.hive_login_fail_cb -= new HiveBinder.HiveInitCallBack(Owner.ShowLoginFailDialog);
                HiveBinder.instance().sync_flag = true;
                Owner.ShowTitleIntro();
            }
        }
    }

    [Serializable]
    internal sealed class ProbeCallbackHandler
    {
        internal IndexHolder Index;
        internal ServerProbeState State;

        public ProbeCallbackHandler(IndexHolder a, ServerProbeState b)
        {
            Index = a;
            State = b;
        }

        public void OnProbeResult(object a, int b, System.Collections.Generic.Dictionary<string, object> c)
        {
            // Logs which server this probe was for, using the index kept in its own IndexHolder,
            // and the reply's status.
            Debug.Log(string.Format("cev_wyb {0} : {1}, {2}", Index.Index, State.ServerNames[Index.Index], b));
            State.pendingCount = State.pendingCount - 1;
            if (!RuntimeServices.ToBool(a) && b == 400)
            {
                State.Responses[Index.Index] = c;
                State.pendingCount = 0;
            }
        }
    }

    [Serializable]
    internal sealed class ProbeStarter
    {
        internal ServerProbeState State;

        public ProbeStarter(ServerProbeState a) => State = a;

        public Coroutine StartProbe(int a)
        {
            // A new holder for each call gives each handler its own index, independent of later
            // calls.
            IndexHolder copy = new IndexHolder();
            copy.Index = a;
            return State.Network.__nf28d714f2fcaedaf89eea0b3(State.ServerNames[copy.Index], State.Token, DFNetwork.EXCEPTION_CB, new CompilerGenerated.ResultCallback(new ProbeCallbackHandler(copy, State).OnProbeResult));
        }
    }

    [Serializable]
    internal sealed class AccountDataSetter
    {
        internal AccountData Data;

        public AccountDataSetter(AccountData a) => Data = a;

        public void SetAccount(string a, System.Collections.Generic.Dictionary<string, object> b)
        {
            Data.AccountName = a;
            Data.AccountProfile = b;
        }
    }

    [Serializable]
    internal sealed class AccountMetaSetter
    {
        internal AccountData Data;

        public AccountMetaSetter(AccountData a) => Data = a;

        public void SetDevice(string a, System.Collections.Generic.Dictionary<string, object> b)
        {
            Data.DeviceId = a;
            Data.DeviceInfo = b;
        }
    }

    [Serializable]
    internal sealed class ServerNameCallbackHandler
    {
        internal DFTitleScreen Owner;
        internal ServerNameHolder ServerHolder;

        public ServerNameCallbackHandler(DFTitleScreen a, ServerNameHolder b)
        {
            Owner = a;
            ServerHolder = b;
        }

        /// <summary>
        /// On failure, sync_flag is still set and the user is signed out before the ScriptLoader
        /// message is shown. On success, the reply must contain zip_download_temp, because the
        /// indexer throws otherwise. Unlike LoginCallbackHandler, this handler leaves the
        /// HiveBinder handlers registered.
        /// </summary>
        public void OnResponse(object a, int b, System.Collections.Generic.Dictionary<string, object> c)
        {
            if (RuntimeServices.ToBool(a) || b != 400)
            {
                HiveBinder.instance().sync_flag = true;
                HiveBinder.sns_logout();
                Owner.ShowPopup(ScriptLoader.cda(198980), new string[] { }, new CompilerGenerated.VoidCallback(Owner.ShowDialogPanel));
            }
            else
            {
                HiveBinder.instance().sync_flag = true;
                // The downloaded-data flag is raised only when the server used differs from
                // Language.ServerName.
                if (Language.ServerName != ServerHolder.ServerName)
                {
                    DFTitleScreen.json_data_downloaded_ = true;
                }
                string valueDownloadZip = c["zip_download_temp"] as string;
                PlayerPrefs.SetString("zip_download_temp", valueDownloadZip);
                PlayerPrefs.SetString("socialservice_sname", ServerHolder.ServerName);
                PlayerPrefs.Save();
                // As in LoginCallbackHandler, the value must have at least 8 characters for
                // Substring(4, 4).
                Debug.Log("Will use_zip_ " + valueDownloadZip.Substring(4, 4) + " in " + ServerHolder.ServerName);
                Localizer.GetInstance().__n2f0fd1e89b8de1d57292742e();
                DFNetwork.GetInstance().__n8f11b05da785e43e713d0377();
                Owner.ShowTitleIntro();
            }
        }
    }
}
