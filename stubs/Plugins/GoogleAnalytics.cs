// Stand-in for Google Analytics for Unity (GoogleAnalyticsV3): sends nothing; each call is logged (ServiceLog).
public class GoogleAnalyticsV3
{
	public static readonly GoogleAnalyticsV3 instance = new GoogleAnalyticsV3();

	public void LogScreen(string title)
	{
		ServiceLog.Call("GA", "LogScreen", title);
	}

	public void DispatchHits()
	{
		ServiceLog.Call("GA", "DispatchHits");
	}

	public void Dispose()
	{
		ServiceLog.Call("GA", "Dispose");
	}
}
