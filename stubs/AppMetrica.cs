// Stand-in for Yandex AppMetrica: events are logged, not sent.
using System.Collections;
using UnityEngine;

public class AppMetrica : IYandexAppMetrica
{
	public static readonly IYandexAppMetrica Instance = new AppMetrica();

	public void ReportEvent(string message) => Debug.Log("AppMetrica event: " + message);
	/// <summary>
	/// The parameters are dropped here; AppMetrica itself sends them with the event.
	/// </summary>
	public void ReportEvent(string message, Hashtable parameters) => ReportEvent(message);

	public void ActivateWithAPIKey(string apiKey) { }
	public void ReportError(string condition, string stackTrace) { }
	public void OnResumeApplication() { }
	public void OnPauseApplication() { }
	public void SetLocation(LocationInfo locationInfo) { }
	public void SetCustomAppVersion(string appVersion) { }
	public void SetEnvironmentValue(string key, string value) { }
	public bool TrackLocationEnabled { set { } }
	public uint SessionTimeout { set { } }
	public bool ReportCrashesEnabled { set { } }
	public int LibraryApiLevel => 0;
	public string LibraryVersion => null;
}
