using System;
using System.IO;
using Xunit;

// One class, so that no two tests capture standard output at once.
public class GoogleAnalyticsFacadeTests
{
    const string Agent = "com.pelvilor.unityanalytics.GoogleAnalyticsUnityPluginActivity";
    const string Logger = "com.pelvilor.unityanalytics.PelvilorLogger";
    const string Player = "com.unity3d.player.UnityPlayer";
    const string Activity = Player + ".currentActivity";

    /// <summary>
    /// Console.Out is restored in finally, so a throwing job still leaves output unredirected;
    /// empty entries are dropped, so the trailing newline adds no blank line.
    /// </summary>
    static string[] Printed(Action job)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try { job(); } finally { Console.SetOut(console); }
        return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// The expected order requires the activity to be released before the player class.
    /// </summary>
    [Fact]
    public void StartSessionPassesKeyIntervalAndActivityThenReleasesTheActivity() =>
        Assert.Equal(new[] { $"{Agent}.startNewSession(UA-12345-1, 30, {Activity})", $"{Activity} disposed", $"{Player} disposed" },
            Printed(() => GoogleAnalyticsFacade.Instance.startSession("UA-12345-1", 30)));

    [Fact]
    public void EndSessionCallsTheAgent() =>
        Assert.Equal(new[] { $"{Agent}.endSession()" }, Printed(() => GoogleAnalyticsFacade.Instance.endSession()));

    [Fact]
    public void TrackEventPassesTheFourValuesInOrder() =>
        Assert.Equal(new[] { $"{Agent}.trackEvent(Shop, Buy, Sword, 3)" },
            Printed(() => GoogleAnalyticsFacade.Instance.trackEvent("Shop", "Buy", "Sword", 3)));

    [Fact]
    public void TrackPageViewPassesThePage() =>
        Assert.Equal(new[] { $"{Agent}.trackPageView(MainMenu)" },
            Printed(() => GoogleAnalyticsFacade.Instance.trackPageView("MainMenu")));

    [Fact]
    public void SendInfoIfNecessaryCallsTheLoggerWithTheActivity() =>
        Assert.Equal(new[] { $"{Logger}.SendInfoIfNecessary({Activity})", $"{Activity} disposed", $"{Player} disposed" },
            Printed(() => GoogleAnalyticsFacade.Instance.sendInfoIfNecessary()));

    /// <summary>
    /// Builds a fresh instance rather than disposing Instance.
    /// </summary>
    [Fact]
    public void DisposeReleasesTheAgentAndTheLogger() =>
        Assert.Equal(new[] { $"{Agent} disposed", $"{Logger} disposed" }, Printed(() => new GoogleAnalyticsFacade().Dispose()));
}
