#:project ../src/GoogleAnalyticsFacade.csproj
// A game script's part: one analytics session through the facade, with the key given as the first argument.
var analytics = GoogleAnalyticsFacade.Instance;
analytics.startSession(args[0], 30);
analytics.trackPageView("MainMenu");
analytics.trackEvent("Shop", "Buy", "Sword", 3);
analytics.sendInfoIfNecessary();
analytics.endSession();
analytics.Dispose();
