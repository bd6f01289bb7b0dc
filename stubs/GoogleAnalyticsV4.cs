// Stand-in for the analytics plugin: LogScreen writes the screen name to the log; nothing is sent.
using UnityEngine;

public class GoogleAnalyticsV4 {
	public static GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();

	public void LogScreen(string title)
	{
		Debug.Log("Analytics screen: " + title);
	}
}
