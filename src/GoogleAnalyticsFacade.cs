/*
 * Forwards analytics calls from Unity C# to static methods on two Android Java classes through
 * Unity's Java bridge, using one lazily created shared instance. The session-start and logger
 * calls need an Android Context, so each of them looks up the current UnityPlayer activity and
 * passes it along. The other calls pass only their own arguments. Dispose releases both Java class
 * handles that were opened in the constructor.
 */
using System;
using UnityEngine;

public class GoogleAnalyticsFacade : IDisposable
{
    #region singleton class properties
    private static GoogleAnalyticsFacade _instance;
	#endregion

	#region private properties
	private AndroidJavaClass cls_AnalyticsAgent;
	private AndroidJavaClass cls_PELVILORLogger;
    #endregion
	
	#region constructor
    /// <summary>
    /// Both Java classes are resolved as soon as the object is built, so it must be constructed
    /// where the Android runtime and these plugin classes are present.
    /// </summary>
    public GoogleAnalyticsFacade()
    {
        cls_AnalyticsAgent = new AndroidJavaClass("com.pelvilor.unityanalytics.GoogleAnalyticsUnityPluginActivity");
        cls_PELVILORLogger = new AndroidJavaClass("com.pelvilor.unityanalytics.PelvilorLogger");
	}
    #endregion

    #region singleton class properties
    public static GoogleAnalyticsFacade Instance
    {
        get
        {
            // The object is created on first access, and every later access returns that same
            // object.
            if (_instance == null)
            {
                _instance = new GoogleAnalyticsFacade();
            }
            return _instance;
        }
    }
    #endregion

    #region public methods
    public void startSession(string apiKey, int interval)
    {
        // 获取Context.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            // The C# handle to the activity is released when the plugin call returns, and a fresh
            // one is fetched on each call.
            using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // Call plugin.
                cls_AnalyticsAgent.CallStatic("startNewSession", apiKey, interval, currentActivity);
            }
        }
    }

    public void endSession()
    {
        // Call plugin.
        cls_AnalyticsAgent.CallStatic("endSession");
    }

    /// <summary>
    /// The Java method is matched by its name and by these argument types, given in this order:
    /// three strings, then an int.
    /// </summary>
    public void trackEvent(string category, string action, string opt_label, int opt_value)
    {
        // Call plugin.
        cls_AnalyticsAgent.CallStatic("trackEvent", category, action, opt_label, opt_value);
    }

    public void trackPageView(string category)
    {
        // Call plugin.
        cls_AnalyticsAgent.CallStatic("trackPageView", category);
    }

    public void sendInfoIfNecessary()
    {
        // 获取Context.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // Call plugin.
                cls_PELVILORLogger.CallStatic("SendInfoIfNecessary", currentActivity);
            }
        }
    }
    #endregion

    #region IDisposable
    /// <summary>
    /// Releases the two Java class handles that were opened in the constructor.
    /// </summary>
    public void Dispose()
	{
	    cls_AnalyticsAgent.Dispose();
	    cls_PELVILORLogger.Dispose();
	}
	#endregion	    
}
