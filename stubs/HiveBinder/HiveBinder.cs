// Stand-in for the HiveBinder sign-in and platform service (not rebuilt here): a local guest account that reports sign-in and sign-out through the callbacks the game registers; no store, promotion or push service exists on this machine.
using System;
using UnityEngine;

public class HiveBinder
{
	public delegate void HiveInitCallBack();
	public delegate void HiveLoginCallBack(string uid, string serverName);
	public delegate void HiveLoginSelectCallBack(string uid, string serverName);
	public delegate void HiveLogoutCallBack();
	public delegate void HiveTransferCallBack(string vid, string uuid);

	/// <summary>
	/// Raised by the service: a sign-in went through, the account choice or transfer window was
	/// answered or closed, a sign-out ended, or start-up or sign-in failed. The guest account here
	/// has no choice or transfer window, and its start-up and sign-in do not fail.
	/// </summary>
	public static HiveLoginCallBack login_cb;
	public static HiveLoginSelectCallBack login_select_cb;
	public static HiveTransferCallBack transfer_cb;
	public static HiveInitCallBack cancel_hive_window;
	public static HiveLogoutCallBack logout_cb;
	public static HiveInitCallBack initialize_fail_cb;
	public static HiveInitCallBack hive_login_fail_cb;

	/// <summary>
	/// Matches an emoji (a surrogate pair or a pictograph), which names may not hold.
	/// </summary>
	public static string emoji_id = "[\uD800-\uDBFF][\uDC00-\uDFFF]|[\u2600-\u27BF]";

	private static readonly HiveBinder instance_ = new HiveBinder();

	public bool sync_flag;
	public bool initialized;

	/// <summary>
	/// The signed-in account's id; empty while signed out.
	/// </summary>
	public string hive_uid = string.Empty;

	/// <summary>
	/// The game server that the account last played on, handed on with each sign-in.
	/// </summary>
	public string server_name = string.Empty;

	public static HiveBinder instance()
	{
		return instance_;
	}

	public static void initialize()
	{
		instance_.initialized = true;
	}

	public void retry_initialize()
	{
		initialize();
	}

	/// <summary>
	/// Signs in the guest account of this machine (the HIVE_UID setting, else a new id) and reports
	/// it through login_cb.
	/// </summary>
	public static void sns_login(object options)
	{
		if (string.IsNullOrEmpty(instance_.hive_uid))
		{
			string uid = Environment.GetEnvironmentVariable("HIVE_UID");
			instance_.hive_uid = string.IsNullOrEmpty(uid) ? Guid.NewGuid().ToString("N") : uid;
		}
		Debug.Log("Hive sign-in: " + instance_.hive_uid);
		if (login_cb != null)
			login_cb(instance_.hive_uid, instance_.server_name);
	}

	public static void sns_logout()
	{
		instance_.hive_uid = string.Empty;
		Debug.Log("Hive sign-out");
		if (logout_cb != null)
			logout_cb();
	}

	public static void show_promotion(string kind)
	{
		Debug.Log("Hive promotion " + kind + ": no promotion service here");
	}

	public static void send_local_push(string title, string body, int id, long seconds)
	{
		Debug.Log("Hive local push " + id + " in " + seconds + "s: " + title);
	}

	/// <summary>
	/// The store's price in dollars of a product: 0, as no store answers here.
	/// </summary>
	public double get_usd_price(string productKey)
	{
		return 0.0;
	}
}
