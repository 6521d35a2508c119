/*
 * Tests DFNetwork against a local GameServer by running the engine loop frame by frame until a
 * callback or prompt shows up, then checking what the server received and what the callback got.
 * StartNetwork resets the loop, puts the server's address (or none) in GAME_SERVER_URL and only
 * then creates the component, so each test starts with its own network. Result captures one
 * callback's arguments so they can be checked once RunUntil returns. The error-mode test calls the
 * network several times in a row on one instance, so the server's Received count grows across its
 * steps.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using CompilerGenerated;
using Xunit;

/// <summary>
/// DFNetwork against the server stand-in on 127.0.0.1: requests, replies and the error modes.
/// </summary>
public class NetworkTests
{
	/// <summary>
	/// Holds the last callback's arguments; called is set only by the callback, so RunUntil can
	/// wait on it.
	/// </summary>
	private sealed class Result
	{
		public bool called;
		public object error;
		public int status;
		public Dictionary<string, object> reply;

		/// <summary>
		/// Each call makes a new delegate writing into this same instance, so a second callback
		/// overwrites the earlier values.
		/// </summary>
		public ResultCallback Callback()
		{
			return new ResultCallback((e, s, r) => { called = true; error = e; status = s; reply = r; });
		}
	}

	private static DFNetwork StartNetwork(GameServer server)
	{
		EngineLoop.Reset();
		// The variable has to be set before the component is created; a null server clears it,
		// which is how the offline case ends up with no address.
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", server == null ? null : server.Url);
		DFNetwork network = new GameObject("DFNetwork", typeof(DFNetwork)).GetComponent<DFNetwork>();
		// The created component must be the one GetInstance returns, since the code under test is
		// reached through it.
		Assert.Same(network, DFNetwork.GetInstance());
		return network;
	}

	/// <summary>
	/// Runs frames until the condition holds (at most twenty seconds).
	/// </summary>
	internal static void RunUntil(Func<bool> done)
	{
		// 2000 passes of 10 ms sleep is the twenty seconds, plus frame time; the loop exits early
		// once done holds.
		for (int i = 0; i < 2000 && !done(); i++)
		{
			EngineLoop.RunFrame();
			Thread.Sleep(10);
		}
		// Checked again after the loop, so running out of passes fails the test instead of
		// returning quietly.
		Assert.True(done());
	}

	[Fact]
	public void RequestReachesTheServerAndItsReplyReachesTheCallbackAsRecordDictionaries()
	{
		using (GameServer server = new GameServer())
		{
			DFNetwork network = StartNetwork(server);
			Result result = new Result();
			// 3000000000 is past the int range, so this checks that a long value survives the
			// round trip; its int key comes back as the string "7".
			Dictionary<int, object> records = new Dictionary<int, object> { { 7, 3000000000L } };
			Dictionary<string, object>[] slots = { new Dictionary<string, object> { { "id", 5 }, { "rate", 1.5 } } };

			network.__n5997c763bd78d24edb6c453d("stage_1", true, false, records, slots, false, DFNetwork.EXCEPTION_YESNO_RESET, result.Callback());
			RunUntil(() => result.called);

			Assert.Null(result.error);
			Assert.Equal(GameServer.STATUS_OK, result.status);
			Assert.Equal("StageFinish", result.reply["command"]);
			Assert.Equal(new[] { "StageFinish" }, server.Received);
			object[] args = (object[])result.reply["args"];
			Assert.Equal("stage_1", args[0]);
			Assert.Equal(3000000000L, ((Dictionary<string, object>)args[3])["7"]);
			Dictionary<string, object>[] echoed = args[4] as Dictionary<string, object>[];
			Assert.Equal(5, (int)echoed[0]["id"]);
			Assert.Equal(1.5, (double)echoed[0]["rate"]);
		}
	}

	[Fact]
	public void ErrorReplyFollowsTheErrorModeTheCallerChose()
	{
		List<string> log = new List<string>();
		Action<string, string> listen = (level, text) => log.Add(text);
		// The listener is removed in the finally, so later tests don't keep adding to this list.
		Debug.logged += listen;
		try
		{
			using (GameServer server = new GameServer())
			{
				DFNetwork network = StartNetwork(server);

				// EXCEPTION_CB: the callback gets the error and the server's reason.
				Result result = new Result();
				network.Request("NoSuchCommand", 1, null, DFNetwork.EXCEPTION_CB, result.Callback());
				RunUntil(() => result.called);
				Assert.Equal("unknown_command", result.error);
				Assert.Equal("Unknown command: NoSuchCommand", network.GetErrorMessage(result.error, result.reply));

				// EXCEPTION_YESNO_RESET: the player is asked; a retry sends the request again, a
				// refusal resets the game.
				network.SetLoginToken("token");
				result = new Result();
				network.Request("NoSuchCommand", 1, null, DFNetwork.EXCEPTION_YESNO_RESET, result.Callback());
				RunUntil(() => network.promptMessage != null);
				network.AnswerPrompt(true);
				Assert.Null(network.promptMessage);
				RunUntil(() => network.promptMessage != null);
				// Three sends: one from the EXCEPTION_CB request, then the YESNO request and its
				// retry after the yes answer.
				Assert.Equal(3, server.Received.Count);
				Assert.True(network.__n1d88e9361d2516fcec3294ae());
				network.AnswerPrompt(false);
				// A refusal never calls the callback; the reset shows up only as "LoadLevel 0" in
				// the log.
				Assert.False(result.called);
				Assert.False(network.__n1d88e9361d2516fcec3294ae());
				Assert.Contains("LoadLevel 0", log);

				// EXCEPTION_FORCE_RESET: the session is dropped and the title loaded at once.
				network.SetLoginToken("token");
				// Cleared so the "LoadLevel 0" waited for next comes from this request and not the
				// refusal above.
				log.Clear();
				network.Request("NoSuchCommand", 1, null, DFNetwork.EXCEPTION_FORCE_RESET, result.Callback());
				RunUntil(() => log.Contains("LoadLevel 0"));
				Assert.False(network.__n1d88e9361d2516fcec3294ae());
				Assert.Null(network.promptMessage);
				Assert.False(result.called);
			}

			// No server address set: the request fails without being sent.
			DFNetwork offline = StartNetwork(null);
			Result failed = new Result();
			offline.RequestUserInfo(DFNetwork.EXCEPTION_CB, failed.Callback());
			RunUntil(() => failed.called);
			Assert.Contains("GAME_SERVER_URL", (string)failed.error);
		}
		finally
		{
			Debug.logged -= listen;
		}
	}
}
