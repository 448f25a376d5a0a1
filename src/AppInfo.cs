/*
 * Holds a version-check reply: app id and type, latest build number, store URL, an alert message,
 * and update and list-reset flags.
 */
using System;

/// <summary>
/// This class holds the response data for Apk Version Check Response
/// </summary>
public class AppInfo
{
	private int _appId; 
	private int _appType;
	private int _latestBuildNumber;	
	private string appURL;
	private string _isUpdateAvailable;
	private string _alertMessage;
	private string _clearList;
	/// <summary>
	/// Sets the numbers to zero and the URL to empty. The message and the two flags stay null until
	/// they are assigned.
	/// </summary>
	public AppInfo()
	{
		appId = 0;
		_appType = 0;
		_latestBuildNumber = 0;
		appURL = string.Empty;
	}

	public int appId {
		get {
			return _appId;
		}
		set {
			_appId = value;
		}
	}
	public int appType {
		get {
			return _appType;
		}
		set {
			_appType = value;
		}
	}
	public int latestBuildNumber {
		get {
			return _latestBuildNumber;
		}
		set {
			_latestBuildNumber = value;
		}
	}
	/// <summary>
	/// The public name marketURL reads and writes the appURL field.
	/// </summary>
	public string marketURL {
		get {
			return appURL;
		}
		set {
			appURL = value;
		}
	}
	/// <summary>
	/// This flag, and isResetLocalLists, are kept as strings rather than bools.
	/// </summary>
	public string isUpdateAvailable {
		get {
			return _isUpdateAvailable;
		}
		set {
			_isUpdateAvailable = value;
		}
	}
	public string message {
		get {
			return _alertMessage;
		}
		set {
			_alertMessage = value;
		}
	}
	public string isResetLocalLists {
		get {
			return _clearList;
		}
		set {
			_clearList = value;
		}
	}
}
