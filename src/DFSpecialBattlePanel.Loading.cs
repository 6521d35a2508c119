/*
 * Helpers that carry state across asynchronous steps for the special battle panel. One holds the
 * requested page name, one is a network callback that applies tower data and then shows that page,
 * and one is a one-frame generator that the raid tutorial runs through Unity's coroutine
 * scheduler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using Core;
using UnityEngine;

public partial class DFSpecialBattlePanel
{
	[Serializable]
	internal sealed class LoadContext
	{
		/// <summary>
		/// Keeps the page requested by OpenZone so the same page can be shown after the tower
		/// request returns.
		/// </summary>
		internal string pageName;

		public LoadContext()
		{
		}
	}

	[Serializable]
	internal sealed class LoadCallbackHandler
	{
		internal LoadContext context;

		internal DFSpecialBattlePanel panel;

		public LoadCallbackHandler(LoadContext loadContext, DFSpecialBattlePanel owner)
		{
			context = loadContext;
			panel = owner;
		}

		/// <summary>
		/// Ticks the overlay countdown that OpenZone raised. Tower data and progress are applied
		/// only when there is no error and the status is 200, but the tower page is shown in every
		/// case.
		/// </summary>
		public void HandleLoadResult(object error, int status, System.Collections.Generic.Dictionary<string, object> data)
		{
			DFOverlay.GetInstance().TickCountdown();
			if (RuntimeServices.EqualityOperator(error, null))
			{
				if (status == 200)
				{
					GameSession.GetInstance().ApplyTowerData(data);
					GameSession.GetInstance().ApplyProgress(data, true);
				}
			}
			panel.ShowTower(context.pageName);
		}
	}

	[Serializable]
	internal sealed class CoroutineRunner : GenericGenerator<Coroutine>
	{
		internal DFSpecialBattlePanel panel;

		public CoroutineRunner(DFSpecialBattlePanel owner)
		{
			panel = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new CoroutineRunnerEnumerator(panel);
		}

		[Serializable]
		internal sealed class CoroutineRunnerEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			/// <summary>
			/// 0 before the first step, 1 after one frame has been yielded, and 2 once the raid has
			/// been opened.
			/// </summary>
			internal int state;

			internal DFSpecialBattlePanel panel;

			public CoroutineRunnerEnumerator(DFSpecialBattlePanel owner)
			{
				panel = owner;
			}

			/// <summary>
			/// The raid tutorial's own path: a frame after the click the raid opens on the raid the
			/// panel already holds, with no raid request.
			/// </summary>
			public override bool MoveNext()
			{
				switch (state)
				{
					case 0:
						state = 1;
						return Yield(1, null);
					case 1:
						state = 2;
						panel.OpenRaid(panel.GetRaidState());
						break;
				}
				return false;
			}
		}
	}
}
