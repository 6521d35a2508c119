// Stand-in for the game's server (not rebuilt here): an HTTP listener on 127.0.0.1 that answers each command the client sends with a well-formed reply, and an unknown command with an error reply. Rule: the client's callers read a success status literally, the title screen's sign-in callbacks as 400 and the other handlers as 200, so the commands the title screen sends (sign-in, server name, version check) are answered 400 and every other command 200; a test may set the reply to a command.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using JsonFx.Json;

public sealed class GameServer : IDisposable
{
	/// <summary>
	/// Status of a reply that went through, as the client's handlers expect it.
	/// </summary>
	public const int STATUS_OK = 200;

	/// <summary>
	/// Status of a reply to the title screen that went through, as DFTitleScreen's callbacks expect it.
	/// </summary>
	public const int STATUS_SIGNED_IN = 400;

	private static readonly HashSet<string> commands_ = new HashSet<string>(("RequestRefresh RequestUserStatus RequestUserInfo RequestServerTime RequestGemInfo " +
		"RequestUiCommonInfo RequestDiceInfo RequestShopInfo RequestSpecialDungeon RequestTowerData RequestRaid RequestFriendlyDungeons " +
		"NetworkRequestLayout RequestList RequestAction SendNoticeCode RequestJoinMatch ClaimStockMission ClaimExcitingMission RequestFusion " +
		"RequestAlchemy RequestItemExchange RequestBattle BuyItem TransferAccount ServerProbe RequestBoost RequestSacrifice RequestRelease " +
		"RequestUpgrade SendCommand KeepAlive PERSONAL_CHALLENGE_GET_REWARD HeroEvolve HeroLevelUp HeroMaxLevelUp HeroSacrifice StageSync " +
		"StageSyncCached ClaimScheduledEvent StageFinish StageSave StageLoad StageRetry StageReward StageConfirm StageStatus PackagePurchase " +
		"PackageList PartyFusion FriendList DungeonRetry CostumeReset CostumeSet GuildJoin ChatNumber VipPurchase ChampionRoadStart " +
		"ChampionRoadClaim ChampionRoadReset ChampionRoadInfo HeroRecruit HeroRecruitInfo PartySave PartyInfo ServerName VersionCheck").Split(' '));

	private readonly HttpListener listener_ = new HttpListener();

	/// <summary>
	/// Where the client reaches this server, e.g. http://127.0.0.1:40123/.
	/// </summary>
	public readonly string Url;

	/// <summary>
	/// Every command received, in order.
	/// </summary>
	public readonly List<string> Received = new List<string>();

	/// <summary>
	/// Replies a test sets for a command, given in place of the usual reply.
	/// </summary>
	internal readonly Dictionary<string, Dictionary<string, object>> RepliesForTest = new Dictionary<string, Dictionary<string, object>>();

	/// <summary>
	/// Starts listening on a free port of 127.0.0.1.
	/// </summary>
	public GameServer()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Url = "http://127.0.0.1:" + port + "/";
		listener_.Prefixes.Add(Url);
		listener_.Start();
		Task.Run(Serve);
	}

	private async Task Serve()
	{
		while (listener_.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = await listener_.GetContextAsync();
			}
			catch (Exception)
			{
				return;
			}
			string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
			byte[] reply = Encoding.UTF8.GetBytes(JsonWriter.Serialize(Answer(body)));
			context.Response.ContentType = "application/json";
			context.Response.OutputStream.Write(reply, 0, reply.Length);
			context.Response.Close();
		}
	}

	/// <summary>
	/// The reply to one request body {"command": ..., "args": [...], "token": ...}: the status, the
	/// command, the server's time and the arguments sent, with a login token and a data key for the
	/// sign-in commands.
	/// </summary>
	private Dictionary<string, object> Answer(string body)
	{
		Dictionary<string, object> request = null;
		try
		{
			request = JsonReader.Deserialize(body) as Dictionary<string, object>;
		}
		catch (Exception)
		{
		}
		string command = request != null ? request["command"] as string : null;
		lock (Received)
			Received.Add(command);
		if (command != null && RepliesForTest.ContainsKey(command))
			return RepliesForTest[command];
		Dictionary<string, object> reply = new Dictionary<string, object>();
		if (command == null || !commands_.Contains(command))
		{
			reply["error"] = "unknown_command";
			reply["reason"] = "Unknown command: " + command;
			return reply;
		}
		bool signIn = command == "TransferAccount" || command == "ServerProbe";
		reply["status"] = signIn || command == "ServerName" || command == "VersionCheck" ? STATUS_SIGNED_IN : STATUS_OK;
		reply["command"] = command;
		reply["time"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		reply["args"] = request["args"];
		if (signIn)
		{
			reply["game.login"] = Guid.NewGuid().ToString("N");
			reply["zip_download_temp"] = "zip_" + Guid.NewGuid().ToString("N").Substring(0, 8);
		}
		return reply;
	}

	public void Dispose()
	{
		listener_.Close();
	}
}
