using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Boo.Lang;
using JsonFx.Json;
using UnityEngine;

/// <summary>
/// The client of the game's server. Each request is posted as JSON {"command", "args", "token"} to
/// the address in the GAME_SERVER_URL setting, in a coroutine of this behaviour. The reply is a JSON
/// object with a "status", or with an "error" (and a "reason") when the server failed; it is handed
/// to the caller's callback as (error, status, reply). A failed request (no reply, or an error
/// reply) follows the error mode the caller chose.
/// </summary>
public class DFNetwork : MonoBehaviour
{
	/// <summary>
	/// Error modes: the callback gets the error; the player is asked to retry or to reset the game;
	/// the game is reset.
	/// </summary>
	public const int EXCEPTION_CB = 0;
	public const int EXCEPTION_YESNO_RESET = 1;
	public const int EXCEPTION_FORCE_RESET = 2;

	private static DFNetwork instance_;
	private string login_token_;
	private PendingRequest prompt_request_;

	/// <summary>
	/// The message of the failed request that waits for the player's answer (retry or reset), or null.
	/// </summary>
	public string promptMessage { get; private set; }

	[Serializable]
	private sealed class PendingRequest
	{
		internal string Command;
		internal object[] Args;
		internal int Mode;
		internal ICallable Callback;
	}

	public static DFNetwork GetInstance()
	{
		return instance_;
	}

	public static DFNetwork Instance()
	{
		return GetInstance();
	}

	private void Awake()
	{
		instance_ = this;
		DontDestroyOnLoad(gameObject);
	}

	//# REQUESTS ------------------------------------ #//

	private Coroutine Post(string command, int mode, ICallable callback, params object[] args)
	{
		PendingRequest request = new PendingRequest();
		request.Command = command;
		request.Args = args;
		request.Mode = mode;
		request.Callback = callback;
		return StartCoroutine(Send(request));
	}

	private IEnumerator Send(PendingRequest request)
	{
		string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
		object error = null;
		Dictionary<string, object> reply = null;
		if (string.IsNullOrEmpty(url))
		{
			error = "No server address: GAME_SERVER_URL is not set";
		}
		else
		{
			Dictionary<string, object> body = new Dictionary<string, object>();
			body["command"] = request.Command;
			body["args"] = request.Args;
			body["token"] = login_token_;
			Dictionary<string, string> headers = new Dictionary<string, string>();
			headers["Content-Type"] = "application/json";
			WWW www = new WWW(url, Encoding.UTF8.GetBytes(JsonWriter.Serialize(body)), headers);
			yield return www;
			error = www.error;
			if (error == null)
			{
				try
				{
					reply = JsonReader.Deserialize(www.text) as Dictionary<string, object>;
				}
				catch (Exception e)
				{
					error = e.Message;
				}
				if (reply == null && error == null)
					error = "The reply is not a JSON object";
				else if (reply != null && reply.ContainsKey("error"))
					error = reply["error"];
			}
		}
		int status = reply != null && reply.ContainsKey("status") ? Convert.ToInt32(reply["status"]) : 0;
		if (error == null || request.Mode == EXCEPTION_CB)
		{
			if (request.Callback != null)
				request.Callback.Call(new object[] { error, status, reply });
		}
		else if (request.Mode == EXCEPTION_YESNO_RESET)
		{
			ShowResetPrompt(request, GetErrorMessage(error, reply));
		}
		else
		{
			ResetGame(GetErrorMessage(error, reply));
		}
	}

	/// <summary>
	/// Asks the player, on the overlay's yes/no message, whether to send the failed request again
	/// or to reset the game; the answer comes through AnswerPrompt. Without an overlay the prompt
	/// is logged and kept in promptMessage.
	/// </summary>
	private void ShowResetPrompt(PendingRequest request, string message)
	{
		prompt_request_ = request;
		promptMessage = message;
		DFOverlay overlay = DFOverlay.GetInstance();
		if (overlay == null)
		{
			Debug.LogError("Request " + request.Command + " failed: " + message);
			return;
		}
		overlay.ShowConfirmMessage(message, new string[0], new CompilerGenerated.VoidCallback(() => { overlay.CloseMessage(); AnswerPrompt(true); }), new CompilerGenerated.VoidCallback(() => { overlay.CloseMessage(); AnswerPrompt(false); }));
	}

	/// <summary>
	/// The player's answer to the reset prompt: send the failed request again, or reset the game.
	/// </summary>
	public void AnswerPrompt(bool retry)
	{
		PendingRequest request = prompt_request_;
		string message = promptMessage;
		prompt_request_ = null;
		promptMessage = null;
		if (request == null)
			return;
		if (retry)
			StartCoroutine(Send(request));
		else
			ResetGame(message);
	}

	/// <summary>
	/// Drops the session and loads the title scene (scene 0), where the game signs in again.
	/// </summary>
	private void ResetGame(string message)
	{
		Debug.LogError("Network reset: " + message);
		ResetSession();
		Application.LoadLevel(0);
	}

	/// <summary>
	/// The message to show for a failed request: the server's reason, else the error itself.
	/// </summary>
	public string GetErrorMessage(object error, Dictionary<string, object> data)
	{
		if (data != null && data.ContainsKey("reason") && data["reason"] != null)
			return data["reason"].ToString();
		return error != null ? error.ToString() : "Network error";
	}

	public string GetErrorString(object error, Dictionary<string, object> data)
	{
		return GetErrorMessage(error, data);
	}

	public string __n5d9ae980408df9325fbc46da(object error, Dictionary<string, object> data)
	{
		return GetErrorMessage(error, data);
	}

	//# SESSION ------------------------------------- #//

	public void SetLoginToken(string token)
	{
		login_token_ = token;
	}

	/// <summary>
	/// Forgets the session: later requests go without a login token until the next sign-in.
	/// </summary>
	public void ResetSession()
	{
		login_token_ = null;
		prompt_request_ = null;
		promptMessage = null;
	}

	public void __n8f11b05da785e43e713d0377()
	{
		ResetSession();
	}

	/// <summary>
	/// Whether a session is open (a login token is held).
	/// </summary>
	public bool __n1d88e9361d2516fcec3294ae()
	{
		return login_token_ != null;
	}

	/// <summary>
	/// The server did not accept the session: the game is reset and signs in again.
	/// </summary>
	public void HandleAuthError(string message)
	{
		ResetGame(message);
	}

	/// <summary>
	/// Signs in again after the given delay (after a change of server): the session is dropped and
	/// the title scene loaded.
	/// </summary>
	public void Reconnect(float delay)
	{
		StartCoroutine(ReconnectAfter(delay));
	}

	private IEnumerator ReconnectAfter(float delay)
	{
		yield return new WaitForSeconds(delay);
		ResetSession();
		Application.LoadLevel(0);
	}

	/// <summary>
	/// Tells the server that the session is still in use.
	/// </summary>
	public void __n067ed4c6df693296a14bf61f()
	{
		Post("KeepAlive", EXCEPTION_CB, null);
	}

	public Coroutine TransferAccount(string serverName, string vid, string uuid, int mode, ICallable callback)
	{
		return Post("TransferAccount", mode, callback, serverName, vid, uuid);
	}

	/// <summary>
	/// The sign-in on a given server with the platform's ids (as TransferAccount).
	/// </summary>
	public Coroutine __nc12e4186f7d657a96bedc0d0(string serverName, string uuid, string platformServer, int mode, ICallable callback)
	{
		return TransferAccount(serverName, uuid, platformServer, mode, callback);
	}

	/// <summary>
	/// Asks one server whether it holds an account for the token.
	/// </summary>
	public Coroutine __nf28d714f2fcaedaf89eea0b3(string serverName, string token, int mode, ICallable callback)
	{
		return Post("ServerProbe", mode, callback, serverName, token);
	}

	/// <summary>
	/// Asks for the name of the server the game plays on (the title's start).
	/// </summary>
	public Coroutine RequestServerName(int mode, ICallable callback)
	{
		return Post("ServerName", mode, callback);
	}

	/// <summary>
	/// Checks the client's version (its store version code) with the server (the title's start).
	/// </summary>
	public Coroutine CheckVersion(int versionCode, int mode, ICallable callback)
	{
		return Post("VersionCheck", mode, callback, versionCode);
	}

	//# COMMANDS WITH NO REPLY ---------------------- #//

	/// <summary>
	/// Sends a command text; nothing waits for the reply.
	/// </summary>
	public void SendCommand(string text)
	{
		Post("SendCommand", EXCEPTION_CB, null, text);
	}

	public void ReportNotice(string text)
	{
		SendCommand(text);
	}

	public void __n0da8535d16484edc2b956f76(string text)
	{
		ReportNotice(text);
	}

	public void __nc9639fbd20b05d9d8e23967a(string text)
	{
		ReportNotice(text);
	}

	public void __nab897fbdedfa502b2d839b6a(string text)
	{
		SendCommand(text);
	}

	public Coroutine __nc1ac839fb7714c91881047d6(int target)
	{
		return Post("ChatNumber", EXCEPTION_CB, null, target);
	}

	//# NAMED REQUESTS ------------------------------ #//

	public Coroutine Request(string command, int id, string extra, int mode, ICallable callback)
	{
		return Post(command, mode, callback, id, extra);
	}

	public Coroutine SendRequest(string command, int id, string extra, int mode, ICallable callback)
	{
		return Request(command, id, extra, mode, callback);
	}

	public Coroutine __nf25a3ecbac0116fdbb747757(string command, int id, string extra, int mode, ICallable callback)
	{
		return SendRequest(command, id, extra, mode, callback);
	}

	public Coroutine SendRequest(int mode, ICallable callback)
	{
		return RequestRefresh(mode, callback);
	}

	public Coroutine RequestRefresh(int mode, ICallable callback)
	{
		return Post("RequestRefresh", mode, callback);
	}

	public Coroutine RequestUserStatus(bool full, int mode, ICallable callback)
	{
		return Post("RequestUserStatus", mode, callback, full);
	}

	public Coroutine __n0356de000a28a7798a3e9289(bool full, int mode, ICallable callback)
	{
		return RequestUserStatus(full, mode, callback);
	}

	public Coroutine RequestUserInfo(int mode, ICallable callback)
	{
		return Post("RequestUserInfo", mode, callback);
	}

	public Coroutine RequestServerTime(int mode, ICallable callback)
	{
		return Post("RequestServerTime", mode, callback);
	}

	public Coroutine RequestGemInfo(int mode, ICallable callback)
	{
		return Post("RequestGemInfo", mode, callback);
	}

	public Coroutine RequestUiCommonInfo(int mode, ICallable callback)
	{
		return Post("RequestUiCommonInfo", mode, callback);
	}

	public Coroutine RequestDiceInfo(int mode, ICallable callback)
	{
		return Post("RequestDiceInfo", mode, callback);
	}

	public Coroutine RequestShopInfo(int mode, ICallable callback)
	{
		return Post("RequestShopInfo", mode, callback);
	}

	public Coroutine RequestSpecialDungeon(int mode, ICallable callback)
	{
		return Post("RequestSpecialDungeon", mode, callback);
	}

	public Coroutine RequestTowerData(int mode, ICallable callback)
	{
		return Post("RequestTowerData", mode, callback);
	}

	public Coroutine RequestRaid(int mode, ICallable callback)
	{
		return Post("RequestRaid", mode, callback);
	}

	public Coroutine RequestFriendlyDungeons(int mode, ICallable callback)
	{
		return Post("RequestFriendlyDungeons", mode, callback);
	}

	public Coroutine NetworkRequestLayout(int mode, ICallable callback)
	{
		return Post("NetworkRequestLayout", mode, callback);
	}

	public Coroutine RequestList(string kind, int mode, ICallable callback)
	{
		return Post("RequestList", mode, callback, kind);
	}

	public Coroutine RequestAction(string action, int mode, ICallable callback)
	{
		return Post("RequestAction", mode, callback, action);
	}

	public Coroutine SendNoticeCode(string code, int mode, ICallable callback)
	{
		return Post("SendNoticeCode", mode, callback, code);
	}

	public Coroutine RequestJoinMatch(int slot, string[] members, int squad, int mode, ICallable callback)
	{
		return Post("RequestJoinMatch", mode, callback, slot, members, squad);
	}

	public Coroutine ClaimStockMission(int missionId, int stepIndex, int mode, ICallable callback)
	{
		return Post("ClaimStockMission", mode, callback, missionId, stepIndex);
	}

	public Coroutine ClaimExcitingMission(int missionId, int stepIndex, int mode, ICallable callback)
	{
		return Post("ClaimExcitingMission", mode, callback, missionId, stepIndex);
	}

	public Coroutine RequestAlchemy(string kind, int amount, int mode, ICallable callback)
	{
		return Post("RequestAlchemy", mode, callback, kind, amount);
	}

	public Coroutine RequestItemExchange(string kind, int amount, int mode, ICallable callback)
	{
		return Post("RequestItemExchange", mode, callback, kind, amount);
	}

	/// <summary>
	/// Enters a stage: its id, the entry, three flags, the party (or null) and the repeat flag.
	/// </summary>
	public Coroutine RequestBattle(int stageId, int entry, bool skip, bool premium, bool special, string[] party, bool repeat, int mode, ICallable callback)
	{
		return Post("RequestBattle", mode, callback, stageId, entry, skip, premium, special, party, repeat);
	}

	public Coroutine __nae592fea7a46588094901044(int stageId, int entry, bool skip, bool premium, bool special, string[] party, bool repeat, int mode, ICallable callback)
	{
		return RequestBattle(stageId, entry, skip, premium, special, party, repeat, mode, callback);
	}

	public Coroutine BuyItem(object productId, int cost, object userId, object itemType, object price, int mode, ICallable callback)
	{
		return Post("BuyItem", mode, callback, productId, cost, userId, itemType, price);
	}

	//# HEROES AND SOULS ---------------------------- #//

	public Coroutine RequestFusion(int heroId, int partnerId, int mode, ICallable callback)
	{
		return Post("RequestFusion", mode, callback, heroId, partnerId);
	}

	public Coroutine __n0ad8e0b335efc1a90ca24b03(int heroId, int partnerId, int mode, ICallable callback)
	{
		return RequestFusion(heroId, partnerId, mode, callback);
	}

	public Coroutine __n70c756aca20fa6fa9a13a080(int heroId, int partnerId, int mode, ICallable callback)
	{
		return Post("HeroEvolve", mode, callback, heroId, partnerId);
	}

	public Coroutine __n0f6cb7d0e44b643c213ddd9c(int heroId, int partnerId, int mode, ICallable callback)
	{
		return Post("HeroLevelUp", mode, callback, heroId, partnerId);
	}

	public Coroutine __n8fbd8129c92fdd46450a45ea(int heroId, int partnerId, int mode, ICallable callback)
	{
		return Post("HeroMaxLevelUp", mode, callback, heroId, partnerId);
	}

	public Coroutine __n078518fe2a4de331183b7ea3(int heroId, int partnerId, int mode, ICallable callback)
	{
		return Post("HeroSacrifice", mode, callback, heroId, partnerId);
	}

	public Coroutine __n9d1e0e2d9459d06523ad13e2(int[] ids, int mode, ICallable callback)
	{
		return Post("HeroRecruit", mode, callback, ids);
	}

	public Coroutine __n88a570240d07fd1ed883b7b9(int mode, ICallable callback)
	{
		return Post("HeroRecruitInfo", mode, callback);
	}

	public Coroutine RequestBoost(object serial, int id, int level, int mode, ICallable callback)
	{
		return Post("RequestBoost", mode, callback, serial, id, level);
	}

	public Coroutine RequestSacrifice(int[] ids, int mode, ICallable callback)
	{
		return Post("RequestSacrifice", mode, callback, ids);
	}

	public Coroutine RequestRelease(int ownerId, int id, string kind, int mode, ICallable callback)
	{
		return Post("RequestRelease", mode, callback, ownerId, id, kind);
	}

	public Coroutine RequestUpgrade(int id, int mode, ICallable callback)
	{
		return Post("RequestUpgrade", mode, callback, id);
	}

	/// <summary>
	/// Takes the costume off the units, or puts the given costume on them.
	/// </summary>
	public Coroutine __nf4078feff3099697b696ac32(int[] unitIds, int mode, ICallable callback)
	{
		return Post("CostumeReset", mode, callback, unitIds);
	}

	public Coroutine __nf4078feff3099697b696ac32(int unitId, int mode, ICallable callback)
	{
		return __nf4078feff3099697b696ac32(new int[] { unitId }, mode, callback);
	}

	public Coroutine __n6f8e3f8a2ed1bae0b2916b0d(int[] unitIds, int costumeId, int mode, ICallable callback)
	{
		return Post("CostumeSet", mode, callback, unitIds, costumeId);
	}

	public Coroutine __n6f8e3f8a2ed1bae0b2916b0d(int unitId, int costumeId, int mode, ICallable callback)
	{
		return __n6f8e3f8a2ed1bae0b2916b0d(new int[] { unitId }, costumeId, mode, callback);
	}

	//# PARTIES AND DUNGEONS ------------------------ #//

	public Coroutine __ndbc1b4c900ffe48d575b5da5(List<int[]> parties, int mode, ICallable callback)
	{
		return Post("PartySave", mode, callback, parties);
	}

	public Coroutine __nb0dc5c381a7c21a3fa9fdc2b(int mode, ICallable callback)
	{
		return Post("PartyInfo", mode, callback);
	}

	public Coroutine __n556fc67dccaa745d4770d698(int entryId, int partyId, int cost, bool confirmed, bool special, int mode, ICallable callback)
	{
		return Post("PartyFusion", mode, callback, entryId, partyId, cost, confirmed, special);
	}

	public Coroutine __nca358758f6d27e6cf4527293(int mode, ICallable callback)
	{
		return Post("FriendList", mode, callback);
	}

	public Coroutine __nba3f41a0f9a89d07b7bfb26e(int dungeonIndex, int mode, ICallable callback)
	{
		return Post("DungeonRetry", mode, callback, dungeonIndex);
	}

	/// <summary>
	/// The stage's data from the server: the stage's ids and flags, the refresh flag and the party.
	/// </summary>
	public Coroutine __nc8375c97ff4de7ffd388c9d4(string stageId, object stageKey, bool special, bool refresh, object party, int mode, ICallable callback)
	{
		return Post("StageSync", mode, callback, stageId, stageKey, special, refresh, party);
	}

	public Coroutine __n332078622e9d44ebffd2e1df(string stageId, object stageKey, object party, int mode, ICallable callback)
	{
		return Post("StageSyncCached", mode, callback, stageId, stageKey, party);
	}

	public Coroutine __n452ba1ddef80246c48be7690(int eventId, int mode, ICallable callback)
	{
		return Post("ClaimScheduledEvent", mode, callback, eventId);
	}

	/// <summary>
	/// The end of a stage: its id, whether the run is valid and complete, the record values, the
	/// slots and the retry flag.
	/// </summary>
	public Coroutine __n5997c763bd78d24edb6c453d(string stageId, bool valid, bool complete, Dictionary<int, object> records, Dictionary<string, object>[] slots, bool retry, int mode, ICallable callback)
	{
		return Post("StageFinish", mode, callback, stageId, valid, complete, records, slots, retry);
	}

	public Coroutine __n05565904fe65aa6c49626e54(object key, string value, string kind, int count, int mode, ICallable callback)
	{
		return Post("StageSave", mode, callback, key, value, kind, count);
	}

	public Coroutine __nb8c9e440ead3ddaccf7cc7e8(string key, float score, object value, int turn, int round, int mode, ICallable callback)
	{
		return Post("StageLoad", mode, callback, key, score, value, turn, round);
	}

	public Coroutine __n23262ad17bb267f2cdb7101d(int mode, ICallable callback)
	{
		return Post("StageRetry", mode, callback);
	}

	public Coroutine __n91f2c23bfd965fd6fbf8c7b3(string key, string kind, int count, int mode, ICallable callback)
	{
		return Post("StageReward", mode, callback, key, kind, count);
	}

	public Coroutine __nad9ae260ecf269e84d4fa79c(int mode, ICallable callback)
	{
		return Post("StageConfirm", mode, callback);
	}

	public Coroutine __n9883f0e5243f679c63323ba7(int mode, ICallable callback)
	{
		return Post("StageStatus", mode, callback);
	}

	//# CHAMPION ROAD ------------------------------- #//

	public Coroutine __na4189a3ea2a3a65ff645917d(List<int> heroes, Dictionary<int, object> slots, int stage, string[] rewards, int mode, ICallable callback)
	{
		return Post("ChampionRoadStart", mode, callback, heroes, slots, stage, rewards);
	}

	public Coroutine __nbd3dd7a61e34584edd374ac1(int itemId, int mode, ICallable callback)
	{
		return Post("ChampionRoadClaim", mode, callback, itemId);
	}

	public Coroutine __n959922c5ae9c15211d38f141(int mode, ICallable callback)
	{
		return Post("ChampionRoadReset", mode, callback);
	}

	public Coroutine __ne03a8233d0128c8a4c6cb905(int mode, ICallable callback)
	{
		return Post("ChampionRoadInfo", mode, callback);
	}

	//# SHOP AND CHAT ------------------------------- #//

	public Coroutine __neda563dc67296b3286dea99a(string packageId, string price, int mode, ICallable callback)
	{
		return Post("PackagePurchase", mode, callback, packageId, price);
	}

	public Coroutine __n92eba72bd612cf1d4846597b(int mode, ICallable callback)
	{
		return Post("PackageList", mode, callback);
	}

	public Coroutine __na7c8b8d447cd4c99415c906a(string productId, int mode, ICallable callback)
	{
		return Post("VipPurchase", mode, callback, productId);
	}

	public Coroutine __nb7f4dfed0517abf9be1f8880(int kind, int mode, ICallable callback)
	{
		return Post("GuildJoin", mode, callback, kind);
	}
}
