/*
 * Keeps one AppInfo per ID, holding store and platform ids, an analytics tracking code and an
 * optional link to a paid edition, and answers questions about the running app through static
 * properties. CheckAppInfo fills appInfoArray lazily and then points currentAppInfo at the Nature
 * entry. The static accessors that read an entry call it first, so callers need no setup step.
 * Store links come from GetAndroidMarketLink, which appends GA's referrer string, itself built
 * from AppNameExt here. Install checks and app launches go through Unity's Android Java bridge to
 * the current activity's package manager.
 */
using System.IO;
using UnityEngine;


public class AppInfo
{
    /// <summary>
    /// Members are used as array indices with the default numbering from 0, so appInfoArray gets
    /// one slot per name. NOT_DEFINED never gets an entry, so Get(NOT_DEFINED) returns null.
    /// </summary>
    public enum ID
    {
        LearnAnimalsFree,
		LearnAnimalsEx,
        Nature,
        VegeFruits,
        HumanWorld,
        Transport,
        LearnAnimalsExBetaTest,
        SaveAnimalsFree,
        SaveAnimalsFull,

        NOT_DEFINED
    }

    public AppInfo.ID id;
    public string bundleId;
    public string appleId;
    public string wp8AppId;
    public AppInfo.SocialNetworkInfo vkInfo;
    public AppInfo.SocialNetworkInfo facebookInfo;

    /// <summary>
    /// Registers itself in appInfoArray, replacing any entry with the same id.
    /// </summary>
    public AppInfo(AppInfo.ID id, string bundleId, string appleId, string wp8AppId, AppInfo fullVersionAppInfo, AppInfo.SocialNetworkInfo vkontakteInfo)
    {
        this.id = id;
        this.bundleId = bundleId;
        this.appleId = appleId;
        this.wp8AppId = wp8AppId;
        this.fullVersionAppInfo = fullVersionAppInfo;
        this.vkInfo = vkontakteInfo;
        appInfoArray[(int)id] = this;
    }


    /// <summary>
    /// Unlike the longer constructor, this one does not register the instance; CheckAppInfo stores
    /// each entry itself after filling it in.
    /// </summary>
    public AppInfo(AppInfo.ID id, string bundleId)
    {
        this.id = id;
        this.bundleId = bundleId;
    }

    /// <summary>
    /// Each entry appends its own per-app query to this default in CheckAppInfo.
    /// </summary>
    public string websiteLink = "http://torvotor.example";

    public string googleLVL;
    public AppInfo fullVersionAppInfo;

    public string googleAnalyticsTrackingCode;


    #region Global

    /// <summary>
    /// Sized by counting the enum names, ten including NOT_DEFINED, so an ID added before
    /// NOT_DEFINED gets a slot automatically.
    /// </summary>
    static private AppInfo []appInfoArray = new AppInfo[System.Enum.GetNames(typeof(AppInfo.ID)).Length];

    static private AppInfo currentAppInfo;

    public static AppInfo CurrentAppInfo
    {
        get
        {
            CheckAppInfo();
            return AppInfo.currentAppInfo;
        }
    }

    /// <summary>
    /// Public lookup; unlike _get it first makes sure the registry is filled.
    /// </summary>
    public static AppInfo Get(AppInfo.ID id)
    {
        CheckAppInfo();
        return _get(id);
    }

    /// <summary>
    /// Reads the array without initializing, which CheckAppInfo needs while it links free entries
    /// to full ones it has already stored.
    /// </summary>
    private static AppInfo _get(AppInfo.ID id)
    {
        return appInfoArray[(int)id];
    }

    /// <summary>
    /// Helps to identify Market 
    /// </summary>
    public static bool IsAmazonBuild
    {
        get
        {
			// Both Amazon properties return false, so every Amazon and underground branch in
			// About, Platform, appNameExt and GetAndroidMarketLink falls through to the Google
			// Play path.
			return false;
        }
    }

    public static bool IsAmazonUndergroundBuild
    {
        get
        {
			return false;
        }
    }

    public static string Platform
    {
        get
        {
            // Used in About's support email subject; with IsAmazonBuild false it is always
            // Android.
            return IsAmazonBuild ? "Amazon" : "Android";
        }
    }

    private static bool isDebugMode = false;
    public static bool IsDebugMode
    {
        get
        {
            // The setter only stores the flag; in a non-development build the getter returns false
            // whatever was set.
            return isDebugMode && Debug.isDebugBuild;
        }
        set
        {
            isDebugMode = value;
        }
    }

    static bool isProfilerOn = false;
    public static bool IsProfilerOn
    {
        // Needs both its own flag and IsDebugMode, so it is also false in non-development builds.
        get { return isProfilerOn && IsDebugMode; }
        set { isProfilerOn = value; }
    }
    #endregion

    #region Current
    public static bool IsFullVersion
    {
        get
        {
            CheckAppInfo();
            return AppInfo.currentAppInfo.isFullVersion;
        }
    }

    public bool isFullVersion
    {
        get
        {
            // Full editions are decided by id alone; any id not listed here, NOT_DEFINED included,
            // counts as free.
            switch (this.id)
            {
                case ID.LearnAnimalsEx:
                case ID.Nature:
                case ID.HumanWorld:
                case ID.LearnAnimalsExBetaTest:
                case ID.SaveAnimalsFull:
                    return true;
                default:
                    return false;
            }
        }
    }

    public static AppInfo.ID Id
    {
        get
        {
            CheckAppInfo();
            return AppInfo.currentAppInfo.id;
        }
    }

    public static string BundleId
    {
        get
        {
            CheckAppInfo();
            return AppInfo.currentAppInfo.bundleId;
        }
    }

    public static string AppNameExt
    {
        get
        {
            CheckAppInfo();
            return AppInfo.currentAppInfo.appNameExt;
        }
    }
    public string appNameExt
    {
        get
        {
            char[] removeChars = { ' ', '.' };
            CheckAppInfo();
            // Takes the last dot segment of the bundle id and later trims spaces and dots: a
            // bundle id ending in .Nature gives .Nature, then Nature.
            var result = Path.GetExtension(bundleId);
            // The underground branch drops the last segment first and takes the one before it.
            if (IsAmazonUndergroundBuild)
                result = Path.GetExtension(Path.ChangeExtension(bundleId, string.Empty).Trim(removeChars));
            // Overrides the derived name, which would otherwise be LearnAnimalsEx.
            if (id == ID.LearnAnimalsEx)
                result = "LearnAnimals-Full";
            return result.Trim(removeChars);
        }
    }

    public string appUrlScheme
    {
        get
        {
            CheckAppInfo();
            char[] removeChars = { ' ', '.' };
            // Prefixes the trimmed appNameExt; for the Nature entry the suffix is Nature.
            return "torvotor-" + appNameExt.Trim(removeChars);
        }
    }

    public string getLocalizedAppName
    {
        get
        {
            // Uses the same key pattern that About uses for its name label.
            return Language.Get("APPNAME:" + appNameExt);
        }
    }

    /// <summary>
    /// Get Purchase URL of CurrentAppInfo
    /// </summary>
    public static string AppPurchaseURL
    {
        get
        {
            CheckAppInfo();
            return AppInfo.currentAppInfo.appPurchaseURL;
        }
    }

    /// <summary>
    /// webLink chooses between a store web page and a store-app scheme link. Google Play links of
    /// both kinds append the referrer from GA.GetGooglePlayParamString, which reads AppNameExt and
    /// so may trigger CheckAppInfo.
    /// </summary>
    public static string GetAndroidMarketLink(string bundleId, bool webLink) {
		if(webLink) {
			if(IsAmazonBuild)
				return "http://www.amazon.com/gp/mas/dl/android?p=" + bundleId;
			else
				return "http://play.google.com/store/apps/details?id=" + bundleId 
					+ GA.GetGooglePlayParamString();
		} else {
			if(IsAmazonBuild)
				return "amzn://apps/android?p=" + bundleId;
			else
				return "market://details?id=" + bundleId
					+ GA.GetGooglePlayParamString();
		}
            
    }

    public string appDownloadURL
    {
        get
        {
            return GetAndroidMarketLink(bundleId, false);
        }
    }

    public string appPurchaseURL
    {
        get
        {
            // Free entries that have a linked full edition send the buyer to that edition's store
            // page; all others link to their own page.
            if (fullVersionAppInfo != null)
                return GetAndroidMarketLink(fullVersionAppInfo.bundleId, false);
            return GetAndroidMarketLink(bundleId, false);
        }
    }

    public static string AppRateURL
    {
        get
        {
            CheckAppInfo();
            return AppInfo.currentAppInfo.appRateURL;
        }
    }

    public string appRateURL
    {
        get
        {
            // Identical to appDownloadURL: a rate request just opens the app's own store page.
            return GetAndroidMarketLink(bundleId, false);
        }
    }
    #endregion

    #region Status

    protected static bool IsAppInstalledForced(AppInfo app)
    {
        try
        {
            AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");
            // A null launch intent is turned into an exception so it shares the catch path with
            // bridge failures; both cases log the bundle id and return false.
            if (packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", app.bundleId) == null)
                throw new System.Exception("no launch intent");
            Debug.LogWarning("App Installed! ->" + app.bundleId);
            return true;
        }
        catch (System.Exception ex)
        {
            Debug.LogWarning("App NOT Installed ->"
                + app.bundleId + "  Error: " + ex.Message);
            return false;
        }
    }

    /// <summary>
    /// return true - if this app or its full version is installed
    /// </summary>
    public bool isAppInstalled
    {
        get
        {
            // Results are cached. The package manager is queried again only when
            // Utils.IsTimeoutReached, given lastAppCheckTime by reference and 30, returns true;
            // otherwise the previous appInstalled value is returned.
            if (Utils.IsTimeoutReached(ref lastAppCheckTime, 30))
            {
                try
                {
                    appInstalled = IsAppInstalledForced(this);
                    // The paid edition counts too, so a free entry reads as installed when only
                    // its full version is present.
                    if (!appInstalled && this.fullVersionAppInfo != null)
                    {
                        appInstalled = IsAppInstalledForced(this.fullVersionAppInfo);
                    }
                }
                catch (System.Exception ex)
                {
                    Debug.LogError("Error: " + ex.Message);
                    appInstalled = false;
                }
            }
            return appInstalled;
        }
    }

    /// <summary>
    /// Per-instance cache used by isAppInstalled; it starts as not installed.
    /// </summary>
    private float lastAppCheckTime = -9999;
    private bool appInstalled = false;

    public static bool StartAppIfInstalled(AppInfo app)
    {

        Debug.Log("StartAppIfInstalled( " + app.bundleId + " )");
        try
        {
            AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");
            // Any exception from the Java bridge, including a failing startActivity, is caught and
            // yields false.
            AndroidJavaObject launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", app.bundleId);
            Debug.Log("App Installed, starting!");
            ca.Call("startActivity", launchIntent);
            Debug.Log("OK!");
            return true;
        }
        catch (System.Exception ex)
        {
            Debug.Log("App NOT Installed ->"
                + app.bundleId + "  Error: " + ex.Message);
            return false;
        }
    }

    public bool StartAppIfInstalled()
    {
        // Launching this app comes first; its full edition is tried only if this one has no launch
        // intent.
        if (IsAppInstalledForced(this))
            return StartAppIfInstalled(this);
        if (this.fullVersionAppInfo != null && IsAppInstalledForced(this.fullVersionAppInfo))
            return StartAppIfInstalled(this.fullVersionAppInfo);
        return false;
    }
#endregion

    /// <summary>
    /// Check weither AppInfo is not initialized and initializes it if nessesary
    /// </summary>
    public static void CheckAppInfo()
    { 
        // Entries are built once, on the first call. currentAppInfo is assigned last, so the null
        // test stays true until every entry is stored.
        if (AppInfo.currentAppInfo == null)
        {
            AppInfo appInfo;

            // Save Animals Full
            // "net.torvotor.SaveAnimalsFull"
            appInfo = new AppInfo(ID.SaveAnimalsFull, "net.torvotor.SaveAnimalsFull");
            appInfo.appleId = "???";
            appInfo.wp8AppId = "???";
            appInfo.fullVersionAppInfo = null;
            appInfo.websiteLink += "/?app=sa";
            appInfo.vkInfo = new AppInfo.SocialNetworkInfo("???");
            appInfo.facebookInfo = new AppInfo.SocialNetworkInfo("???");
            appInfo.googleLVL = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
            appInfo.googleAnalyticsTrackingCode = "XX-XXXXXXXX-4"; 
            // Each paid edition is stored before the free entry that links to it, because _get
            // reads whatever the slot holds at that moment. Reversing the order would leave
            // fullVersionAppInfo null.
            appInfoArray[(int)appInfo.id] = appInfo;

            // Save Animals Free
            // "net.torvotor.SaveAnimalsFree"
            appInfo = new AppInfo(ID.SaveAnimalsFree, "net.torvotor.SaveAnimalsFree");
            appInfo.appleId = "???";
            appInfo.wp8AppId = "???";
            // Linking the free edition makes appPurchaseURL, isAppInstalled and
            // StartAppIfInstalled also consider the full app.
            appInfo.fullVersionAppInfo = _get(ID.SaveAnimalsFull);
            appInfo.websiteLink += "/?app=sa";
            appInfo.vkInfo = new AppInfo.SocialNetworkInfo("???");
            appInfo.facebookInfo = new AppInfo.SocialNetworkInfo("???");
            appInfo.googleLVL = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
            appInfo.googleAnalyticsTrackingCode = "XX-XXXXXXXX-3";
            appInfoArray[(int)appInfo.id] = appInfo;

            // Learn Animals Ex
            // "net.torvotor.LearnAnimalsEx"
            appInfo = new AppInfo(ID.LearnAnimalsEx, "net.torvotor.LearnAnimalsEx");
            appInfo.appleId = "YOUR_APPLE_APP_ID";
            appInfo.wp8AppId = "YOUR_WP8_APP_ID";
            appInfo.fullVersionAppInfo = null;
            appInfo.websiteLink += "/?app=a";
            appInfo.vkInfo = new AppInfo.SocialNetworkInfo("YOUR_VK_APP_ID");
            appInfo.facebookInfo = new AppInfo.SocialNetworkInfo("YOUR_FACEBOOK_APP_ID");
            appInfo.googleLVL = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
            appInfo.googleAnalyticsTrackingCode = "???";
            appInfoArray[(int)appInfo.id] = appInfo;
            
            // Learn Animals Ex - Beta Test
            // "net.torvotor.LearnAnimalsExBetaTest"
            appInfo = new AppInfo(ID.LearnAnimalsExBetaTest, "net.torvotor.LearnAnimalsExBetaTest");
            appInfo.appleId = "?????";
            appInfo.wp8AppId = "?????";
            appInfo.fullVersionAppInfo = null; 
            appInfo.websiteLink += "/?app=a";
            appInfo.vkInfo = new AppInfo.SocialNetworkInfo("YOUR_VK_APP_ID");
            appInfo.facebookInfo = new AppInfo.SocialNetworkInfo("YOUR_FACEBOOK_APP_ID");
            appInfo.googleLVL = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
            appInfo.googleAnalyticsTrackingCode = "???";
            appInfoArray[(int)appInfo.id] = appInfo;

            // Learn Animals Free
            // "net.torvotor.LearnAnimals"
            appInfo = new AppInfo(ID.LearnAnimalsFree, "net.torvotor.LearnAnimals");
            appInfo.appleId = "YOUR_APPLE_APP_ID";
            appInfo.wp8AppId = "YOUR_WP8_APP_ID";
            appInfo.fullVersionAppInfo = _get(ID.LearnAnimalsEx);
            appInfo.websiteLink += "/?app=a";
            appInfo.vkInfo = new AppInfo.SocialNetworkInfo("YOUR_VK_APP_ID");
            appInfo.facebookInfo = new AppInfo.SocialNetworkInfo("YOUR_FACEBOOK_APP_ID");
            appInfo.googleLVL = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
            appInfo.googleAnalyticsTrackingCode = "???";
            appInfoArray[(int)appInfo.id] = appInfo;


            // Nature
            // "net.torvotor.Nature"
            appInfo = new AppInfo(ID.Nature, "net.torvotor.Nature");
            appInfo.appleId = "YOUR_APPLE_APP_ID";
            appInfo.wp8AppId = "YOUR_WP8_APP_ID";
            appInfo.fullVersionAppInfo = null;
            appInfo.websiteLink += "/?app=nature";
            appInfo.vkInfo = new AppInfo.SocialNetworkInfo("YOUR_VK_APP_ID");
            appInfo.facebookInfo = new AppInfo.SocialNetworkInfo("YOUR_FACEBOOK_APP_ID");
            appInfo.googleLVL = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
            appInfo.googleAnalyticsTrackingCode = "XX-XXXXXXXX-5";
            appInfoArray[(int)appInfo.id] = appInfo;

            // VegeFruits
            // "net.torvotor.VegeFruits"
            appInfo = new AppInfo(ID.VegeFruits, "net.torvotor.VegeFruits");
            appInfo.appleId = "YOUR_APPLE_APP_ID";
            appInfo.wp8AppId = "YOUR_WP8_APP_ID";
            appInfo.fullVersionAppInfo = _get(ID.Nature);
            appInfo.websiteLink += "/?app=vf";
            appInfo.vkInfo = new AppInfo.SocialNetworkInfo("YOUR_VK_APP_ID");
            appInfo.facebookInfo = new AppInfo.SocialNetworkInfo("YOUR_FACEBOOK_APP_ID");
            appInfo.googleLVL = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
            appInfo.googleAnalyticsTrackingCode = "???";
            appInfoArray[(int)appInfo.id] = appInfo;

            // HumanWorld
            // "net.torvotor.HumanWorld"
            appInfo = new AppInfo(ID.HumanWorld, "net.torvotor.HumanWorld");
            appInfo.appleId = "YOUR_APPLE_APP_ID";
            appInfo.wp8AppId = "YOUR_WP8_APP_ID";
            appInfo.fullVersionAppInfo = null;
            appInfo.websiteLink += "/?app=hw";
            appInfo.vkInfo = new AppInfo.SocialNetworkInfo("YOUR_VK_APP_ID");
            appInfo.facebookInfo = new AppInfo.SocialNetworkInfo("YOUR_FACEBOOK_APP_ID");
            appInfo.googleLVL = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
            appInfo.googleAnalyticsTrackingCode = "???";
            appInfoArray[(int)appInfo.id] = appInfo;

            // Transport
            // "net.torvotor.Transport"
            appInfo = new AppInfo(ID.Transport, "net.torvotor.Transport");
            appInfo.appleId = "YOUR_APPLE_APP_ID";
            appInfo.wp8AppId = "YOUR_WP8_APP_ID";
            appInfo.fullVersionAppInfo = _get(ID.HumanWorld);
            appInfo.websiteLink += "/?app=cars";
            appInfo.vkInfo = new AppInfo.SocialNetworkInfo("YOUR_VK_APP_ID");
            appInfo.facebookInfo = new AppInfo.SocialNetworkInfo("YOUR_FACEBOOK_APP_ID");
            appInfo.googleLVL = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
            appInfo.googleAnalyticsTrackingCode = "???";
            appInfoArray[(int)appInfo.id] = appInfo;


            // Selects which entry the running build represents. The static accessors that read the
            // current entry, and the store links, name and analytics code derived from them, all
            // follow this choice.
            currentAppInfo = _get(ID.Nature); 
        }
        
    }

    /// <summary>
    /// Wraps an application id for a social network; vkInfo and facebookInfo hold one each.
    /// </summary>
    public struct SocialNetworkInfo
    {
        public string ApplicationId;

        public SocialNetworkInfo(string ApplicationId)
        {
            this.ApplicationId = ApplicationId;
        }

    }
}
