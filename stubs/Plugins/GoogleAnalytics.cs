// Stand-in for Google Analytics for Unity (GoogleAnalyticsV3): records nothing.
public class GoogleAnalyticsV3
{
	public static readonly GoogleAnalyticsV3 instance = new GoogleAnalyticsV3();

	public void LogScreen(string title)
	{
	}

	public void DispatchHits()
	{
	}

	public void Dispose()
	{
	}
}
