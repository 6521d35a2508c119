/*
 * Nested helper classes of the lobby, each capturing a reference to the lobby plus some data and
 * exposing one method that is handed on as a VoidCallback, ResultCallback, coroutine starter or
 * sprite-collection delegate. Plain data holders are shared by reference between the objects built
 * from them, so a presenter and the opener it creates read the same message, title or URL. Network
 * result handlers test the error and the status code first: on failure they show DFNetwork's error
 * text through DFOverlay, and on success they update session, unit or slot state and start a lobby
 * routine. Several failure paths move the overlay along z and pass a resetter as the message
 * callback; the resetter hides the message panels, starts the guild routine and moves the overlay
 * again.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using System.Collections.Generic;
using CompilerGenerated;

public partial class DFLobbyMaster : JObject
{
	/// <summary>
	/// Holds a timestamp that RefreshRequestData.AssignTimestamp copies into the lobby's lastCheck
	/// when a refresh response fails.
	/// </summary>
	[Serializable]
	internal sealed class RefreshTimerData
	{
		internal DateTime Timestamp;

		public RefreshTimerData()
		{
		}
	}

	/// <summary>
	/// Holds the numeric notice code that BatteryNoticeHandler sends to the server as a decimal
	/// string.
	/// </summary>
	[Serializable]
	internal sealed class BatteryNoticeData
	{
		internal int Code;

		public BatteryNoticeData()
		{
		}
	}

	/// <summary>
	/// Message text and button labels that DialogOpener passes unchanged to
	/// DFOverlay.ShowInfoMessage.
	/// </summary>
	[Serializable]
	internal sealed class MessageDialogData
	{
		internal string Message;

		internal string[] Buttons;

		public MessageDialogData()
		{
		}
	}

	/// <summary>
	/// Holds the address that UrlOpener hands to Application.OpenURL.
	/// </summary>
	[Serializable]
	internal sealed class UrlData
	{
		internal string Url;

		public UrlData()
		{
		}
	}

	/// <summary>
	/// Title and buttons for a confirm dialog. The same instance also supplies the Url that is
	/// opened once the dialog is confirmed.
	/// </summary>
	[Serializable]
	internal sealed class LinkDialogData
	{
		internal string Title;

		internal string[] Buttons;

		internal string Url;

		public LinkDialogData()
		{
		}
	}

	/// <summary>
	/// Slot selection plus the property table it is written into; the positioned and slot-list
	/// response handlers store either the Slots array or a copy of SlotList under one key in
	/// Properties.
	/// </summary>
	[Serializable]
	internal sealed class SlotSnapshot
	{
		internal int[] Slots;

		internal List<int> SlotList;

		internal Dictionary<string, object> Properties;

		public SlotSnapshot()
		{
		}
	}

	/// <summary>
	/// Same shape as SlotSnapshot; it is the snapshot type used by ArrayResponseHandler and
	/// ListResponseHandler.
	/// </summary>
	[Serializable]
	internal sealed class SlotSnapshotB
	{
		internal int[] Slots;

		internal List<int> SlotList;

		internal Dictionary<string, object> Properties;

		public SlotSnapshotB()
		{
		}
	}

	[Serializable]
	internal sealed class ConfigApplier
	{
		internal DFLobbyMaster Lobby;

		internal LobbyOptions Options;

		public ConfigApplier(DFLobbyMaster lobby, LobbyOptions options)
		{
			Lobby = lobby;
			Options = options;
		}

		/// <summary>
		/// Resets the overlay state before anything else, then sets Options.IsActive and the
		/// lobby's toggle button from two integers read from Core.AssemblyLoader, where any nonzero
		/// value counts as true.
		/// </summary>
		public void ApplyConfig()
		{
			DFOverlay.GetInstance().ResetState();
			Options.IsActive = Core.AssemblyLoader.GetInt(136304) != 0;
			Lobby.SetToggleButton(Core.AssemblyLoader.GetInt(136308) != 0);
		}
	}

	[Serializable]
	internal sealed class PanelPresenter
	{
		internal DialogPanel Panel;

		internal DFLobbyMaster Lobby;

		public PanelPresenter(DialogPanel panel, DFLobbyMaster lobby)
		{
			Panel = panel;
			Lobby = lobby;
		}

		/// <summary>
		/// The progress argument is ignored and nothing happens until finished is true. On finish
		/// the timer's finished callback is cleared before the timer is stopped, the refresh
		/// button's named child is enabled or disabled from a configured integer, and the timer
		/// text is given a new code.
		/// </summary>
		public void Present(float progress, bool finished)
		{
			if (finished)
			{
				Panel.Timer.SetOnFinished(null);
				((JObject)Lobby.refreshButton).FindChild(Core.ScriptLoader.GetString(17390)).SetEnabled(Core.AssemblyLoader.GetInt(136312) != 0);
				Panel.Timer.StopTimer();
				((JDynamicText)Panel.Timer).SetCode(Core.ScriptLoader.GetString(170460));
			}
		}
	}

	[Serializable]
	internal sealed class CuePlayer
	{
		internal CounterState Cue;

		internal DFLobbyMaster Lobby;

		public CuePlayer(CounterState cue, DFLobbyMaster lobby)
		{
			Cue = cue;
			Lobby = lobby;
		}

		/// <summary>
		/// Builds the sound name from a prefix string followed by the voice name of the entry at
		/// Cue.Count. Cue.Count must still index Lobby.entries when this runs, and it is not
		/// checked here.
		/// </summary>
		public void PlayCue()
		{
			DFAudioPlayer.GetInstance().PlaySound(RuntimeServices.op_Addition(Core.ScriptLoader.GetString(11134), Lobby.entries[Cue.Count].GetVoiceName()), Core.AssemblyLoader.GetFloat(136316));
		}
	}

	[Serializable]
	internal sealed class SelectionHandler
	{
		internal DFLobbyMaster Lobby;

		internal CounterState Target;

		public SelectionHandler(DFLobbyMaster lobby, CounterState target)
		{
			Lobby = lobby;
			Target = target;
		}

		/// <summary>
		/// Returns at once when entries is null or Target.Count is past the end; for example, with
		/// three entries an index of 3 or more returns. On the two tabs tested first, it selects
		/// the entry and schedules a voice cue after a delay. On any other tab it acts only while
		/// the preview panel is shown, calling Select or Preview on the board character depending
		/// on the tab, and then returns.
		/// </summary>
		public void ProcessSelection()
		{
			if (RuntimeServices.EqualityOperator(Lobby.entries, null) || Lobby.entries.Count <= Target.Count)
			{
				return;
			}
			if (Lobby.currentTab != Core.ScriptLoader.GetString(107993))
				if (Lobby.currentTab != Core.ScriptLoader.GetString(7145))
				{
					// The else below pairs with the nearest if, so Preview runs only when the tab
					// is not the one that calls Select.
					if ((Lobby.previewPanel as JObject).IsShown())
						if (Lobby.currentTab == Core.ScriptLoader.GetString(172040))
							Lobby.BoardCharacters[Target.Count].Select();
						else
							if (Lobby.currentTab == Core.ScriptLoader.GetString(172057))
								Lobby.BoardCharacters[Target.Count].Preview();
					return;
				}
			// Reached only when currentTab equals one of the two strings tested above. The cue is
			// built with the same Target object and is played after a delay read from
			// Core.AssemblyLoader.
			Lobby.SelectEntry(Lobby.entries[Target.Count]);
			Lobby.StartCoroutine((Lobby as JObject).DelayedCall(Core.AssemblyLoader.GetFloat(136320), new VoidCallback(new CuePlayer(Target, Lobby).PlayCue)));
		}
	}

	[Serializable]
	internal sealed class PairSubmitter
	{
		internal DFLobbyMaster Lobby;

		internal NamedRecord Pair;

		public PairSubmitter(DFLobbyMaster lobby, NamedRecord pair)
		{
			Lobby = lobby;
			Pair = pair;
		}

		/// <summary>
		/// Forwards the captured record's name and item to the lobby's SubmitNamedItem.
		/// </summary>
		public void Submit()
		{
			Lobby.SubmitNamedItem(Pair.Name, Pair.Item);
		}
	}

	[Serializable]
	internal sealed class ValueApplier
	{
		internal DFLobbyMaster Lobby;

		internal RewardHolder Value;

		public ValueApplier(DFLobbyMaster lobby, RewardHolder value)
		{
			Lobby = lobby;
			Value = value;
		}

		/// <summary>
		/// Passes the held record to ApplyReward.
		/// </summary>
		public void Apply()
		{
			Lobby.ApplyReward(Value.Record);
		}
	}

	[Serializable]
	internal sealed class ItemRefresher
	{
		internal DFLobbyMaster Lobby;

		internal ItemData Item;

		public ItemRefresher(DFLobbyMaster lobby, ItemData item)
		{
			Lobby = lobby;
			Item = item;
		}

		/// <summary>
		/// Sets the alpha of the board character at a configured index before showing the item
		/// record.
		/// </summary>
		public void RefreshItem()
		{
			Lobby.BoardCharacters[Core.AssemblyLoader.GetInt(136324)].SetAlpha(Core.AssemblyLoader.GetInt(136328));
			Lobby.ShowItem(Item.Record);
		}
	}

	[Serializable]
	internal sealed class ItemSpriteCollector
	{
		internal DFLobbyMaster Lobby;

		internal ItemData Item;

		public ItemSpriteCollector(DFLobbyMaster lobby, ItemData item)
		{
			Lobby = lobby;
			Item = item;
		}

		/// <summary>
		/// Fits the sprite-collection delegate but only appends to animations; collections is left
		/// untouched. The item's own animation goes in first, then one animation for each equipment
		/// id the loop visits. Ids that GameDataCache cannot resolve are skipped: if the loop
		/// visits three ids and one is unknown, the list grows by three.
		/// </summary>
		public void CollectItemSprites(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
		{
			Lobby.BoardCharacters[Core.AssemblyLoader.GetInt(136332)].SetAlpha(Core.AssemblyLoader.GetInt(136336));
			animations.Add(Core.AnimationLibrary.GetInstance().GetAnimation(Item.Record.GetAnimationName()));
			// The loop start and step are read from Core.AssemblyLoader, and GetEquipment() is
			// called again on each pass to get the count.
			for (int i = Core.AssemblyLoader.GetInt(136340); i < Item.Record.GetEquipment().Count; i += Core.AssemblyLoader.GetInt(136344))
			{
				Core.ItemRecord2 equipment = Core.GameDataCache.GetInstance().GetItem(Item.Record.GetEquipment()[i]);

				if (!RuntimeServices.EqualityOperator(equipment, null))
				{
					animations.Add(Core.AnimationLibrary.GetInstance().GetAnimation(equipment.GetAnimationName()));
				}
			}
		}
	}

	[Serializable]
	internal sealed class EntrySpriteCollector
	{
		internal DFLobbyMaster Lobby;

		internal EntryData Entry;

		public EntrySpriteCollector(DFLobbyMaster lobby, EntryData entry)
		{
			Lobby = lobby;
			Entry = entry;
		}

		/// <summary>
		/// Unlike the item collector, this adds only the entry's own animation and no equipment
		/// animations.
		/// </summary>
		public void CollectEntrySprites(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
		{
			Lobby.BoardCharacters[Core.AssemblyLoader.GetInt(136348)].SetAlpha(Core.AssemblyLoader.GetInt(136352));
			animations.Add(Core.AnimationLibrary.GetInstance().GetAnimation(Entry.Record.GetAnimationName()));
		}
	}

	[Serializable]
	internal sealed class LoadStarter
	{
		internal ItemHolder Request;

		internal DFLobbyMaster Lobby;

		public LoadStarter(ItemHolder request, DFLobbyMaster lobby)
		{
			Request = request;
			Lobby = lobby;
		}

		/// <summary>
		/// Returns the started coroutine so a caller can yield on the unit display finishing.
		/// </summary>
		public UnityEngine.Coroutine StartLoad()
		{
			return Lobby.StartCoroutine(Lobby.ShowUnitRoutine(Request.Record));
		}
	}

	[Serializable]
	internal sealed class LoadedSpriteCollector
	{
		internal ItemHolder Request;

		internal DFLobbyMaster Lobby;

		public LoadedSpriteCollector(ItemHolder request, DFLobbyMaster lobby)
		{
			Request = request;
			Lobby = lobby;
		}

		/// <summary>
		/// Clears and re-enables or disables the preview panel, then adds animations only for the
		/// record's resolvable equipment. The record's own animation is not added here.
		/// </summary>
		public void CollectLoadedSprites(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
		{
			Lobby.previewPanel.Clear();
			(Lobby.previewPanel as JObject).SetEnabled(Core.AssemblyLoader.GetInt(136356) != 0);
			for (int i = Core.AssemblyLoader.GetInt(136360); i < Request.Record.GetEquipment().Count; i += Core.AssemblyLoader.GetInt(136364))
			{
				Core.ItemRecord2 equipment = Core.GameDataCache.GetInstance().GetItem(Request.Record.GetEquipment()[i]);

				if (!RuntimeServices.EqualityOperator(equipment, null))
				{
					animations.Add(Core.AnimationLibrary.GetInstance().GetAnimation(equipment.GetAnimationName()));
				}
			}
		}
	}

	[Serializable]
	internal sealed class SelectedItemLoader
	{
		internal DFLobbyMaster Lobby;

		internal LoadRequest Request;

		public SelectedItemLoader(DFLobbyMaster lobby, LoadRequest request)
		{
			Lobby = lobby;
			Request = request;
		}

		/// <summary>
		/// Sets a board character's alpha before RefreshUnit, matching the other loaders that touch
		/// the board before showing a unit.
		/// </summary>
		public void LoadSelection()
		{
			Lobby.BoardCharacters[Core.AssemblyLoader.GetInt(136368)].SetAlpha(Core.AssemblyLoader.GetInt(136372));
			Lobby.RefreshUnit(Request.Record);
		}
	}

	[Serializable]
	internal sealed class LoadSpriteCollector
	{
		internal DFLobbyMaster Lobby;

		internal LoadRequest Request;

		public LoadSpriteCollector(DFLobbyMaster lobby, LoadRequest request)
		{
			Lobby = lobby;
			Request = request;
		}

		/// <summary>
		/// Combines the alpha change, the preview panel reset, the record's own animation and the
		/// animations of its resolvable equipment, in that order.
		/// </summary>
		public void CollectLoadSprites(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
		{
			Lobby.BoardCharacters[Core.AssemblyLoader.GetInt(136376)].SetAlpha(Core.AssemblyLoader.GetInt(136380));
			Lobby.previewPanel.Clear();
			(Lobby.previewPanel as JObject).SetEnabled(Core.AssemblyLoader.GetInt(136384) != 0);
			animations.Add(Core.AnimationLibrary.GetInstance().GetAnimation(Request.Record.GetAnimationName()));
			for (int i = Core.AssemblyLoader.GetInt(136388); i < Request.Record.GetEquipment().Count; i += Core.AssemblyLoader.GetInt(136392))
			{
				Core.ItemRecord2 equipment = Core.GameDataCache.GetInstance().GetItem(Request.Record.GetEquipment()[i]);

				if (!RuntimeServices.EqualityOperator(equipment, null))
				{
					animations.Add(Core.AnimationLibrary.GetInstance().GetAnimation(equipment.GetAnimationName()));
				}
			}
		}
	}

	[Serializable]
	internal sealed class RefreshStarter
	{
		internal DFLobbyMaster Lobby;

		internal ButtonView Request;

		public RefreshStarter(DFLobbyMaster lobby, ButtonView request)
		{
			Lobby = lobby;
			Request = request;
		}

		/// <summary>
		/// Starts the unequip routine for the held record and returns its coroutine so the caller
		/// can wait on it.
		/// </summary>
		public UnityEngine.Coroutine StartRefresh()
		{
			return Lobby.StartCoroutine(Lobby.UnequipUnitRoutine(Request.Record));
		}
	}

	[Serializable]
	internal sealed class RefreshSpriteCollector
	{
		internal DFLobbyMaster Lobby;

		internal ButtonView Request;

		public RefreshSpriteCollector(DFLobbyMaster lobby, ButtonView request)
		{
			Lobby = lobby;
			Request = request;
		}

		/// <summary>
		/// Resets the preview panel, then adds the record's own animation followed by each
		/// resolvable equipment animation.
		/// </summary>
		public void CollectRefreshSprites(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
		{
			Lobby.previewPanel.Clear();
			(Lobby.previewPanel as JObject).SetEnabled(Core.AssemblyLoader.GetInt(136396) != 0);
			animations.Add(Core.AnimationLibrary.GetInstance().GetAnimation(Request.Record.GetAnimationName()));
			for (int i = Core.AssemblyLoader.GetInt(136400); i < Request.Record.GetEquipment().Count; i += Core.AssemblyLoader.GetInt(136404))
			{
				Core.ItemRecord2 equipment = Core.GameDataCache.GetInstance().GetItem(Request.Record.GetEquipment()[i]);

				if (!RuntimeServices.EqualityOperator(equipment, null))
				{
					animations.Add(Core.AnimationLibrary.GetInstance().GetAnimation(equipment.GetAnimationName()));
				}
			}
		}
	}

	[Serializable]
	internal sealed class TaskResultHandler
	{
		internal BattleSlotView Task;

		internal DFLobbyMaster Lobby;

		public TaskResultHandler(BattleSlotView task, DFLobbyMaster lobby)
		{
			Task = task;
			Lobby = lobby;
		}

		/// <summary>
		/// Result callback for the fusion request that ConfirmPrompt sends. On failure it ticks the
		/// overlay countdown raised before the request, shows the error with a button array of
		/// configured length whose slots are all null, and stops there.
		/// </summary>
		public void HandleResult(object error, int status, Dictionary<string, object> data)
		{
			if (RuntimeServices.ToBool(error) || status != Core.AssemblyLoader.GetInt(136408))
			{
				DFOverlay.GetInstance().TickCountdown();
				DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().GetErrorMessage(error, data), new string[Core.AssemblyLoader.GetInt(136412)], null);
				return;
			}
			// gained starts at a configured value and stays there when the result reports success.
			// Otherwise it becomes the change in experience.
			float gained = Core.AssemblyLoader.GetInt(136416);
			float before = Task.Second.GetExperience();
			// Reading a key that is missing from data throws KeyNotFoundException from the
			// dictionary indexer.
			bool succeeded = Core.NullSettings.ToBool(data[Core.ScriptLoader.GetString(137984)]);
			float after;
			// Success resets the unit's progress and experience before logging, so the logged
			// level and power are the values after the reset.
			if (succeeded)
			{
				Task.Second.ResetProgress();
				Task.Second.SetExperience(Core.AssemblyLoader.GetInt(136420));
				DFGA.GetInstance().LogEvent(Core.ScriptLoader.GetString(137999), Core.ScriptLoader.GetString(138018), Task.Second.GetLevel().ToString(), (long)Task.Second.GetPower());
			}
			else
			{
				// Example: experience 120 before and 150 reported after gives gained = 30 and
				// stores 150.
				after = Core.NullSettings.ToFloat(data[Core.ScriptLoader.GetString(138049)]);
				gained = after - before;
				Task.Second.SetExperience(after);
				DFGA.GetInstance().LogEvent(Core.ScriptLoader.GetString(137999), Core.ScriptLoader.GetString(138082), Task.Second.GetLevel().ToString(), (long)Task.Second.GetPower());
			}
			// Both outcomes consume the First unit from the inventory, invalidate one session
			// entry, merge the returned unit data, and only then redraw and animate.
			Core.GameSession.GetInstance().GetInventory().Remove(Task.First);
			Core.GameSession.GetInstance().Invalidate(Core.ScriptLoader.GetString(138113));
			Core.GameSession.GetInstance().UpdateUnits(data);
			Lobby.RefreshDisplay();
			// The target slot is the task's index plus a configured offset.
			Lobby.StartCoroutine(Lobby.MoveUnitsRoutine(Task.Second, Task.Entries, Task.Index + Core.AssemblyLoader.GetInt(136424), succeeded, gained, Task.Root, Task.Highlight));
		}
	}

	[Serializable]
	internal sealed class ConfirmPrompt
	{
		internal BattleSlotView Task;

		internal DFLobbyMaster Lobby;

		public ConfirmPrompt(BattleSlotView task, DFLobbyMaster lobby)
		{
			Task = task;
			Lobby = lobby;
		}

		/// <summary>
		/// Returns early when the secondary button is not interactable. Otherwise it sets
		/// interactability from a configured flag before sending, raises the overlay countdown that
		/// the result handler later ticks, and requests fusion with the Second unit's uid before
		/// the First unit's uid.
		/// </summary>
		public void ShowConfirm()
		{
			if (!Task.SecondaryButton.IsInteractable())
			{
				return;
			}
			Task.SecondaryButton.SetInteractable(Core.AssemblyLoader.GetInt(136428) != 0);
			DFOverlay.GetInstance().IncreaseCountdown();
			DFNetwork.GetInstance().RequestFusion(Task.Second.GetUid(), Task.First.GetUid(), DFNetwork.EXCEPTION_YESNO_RESET, new ResultCallback(new TaskResultHandler(Task, Lobby).HandleResult));
		}
	}

	[Serializable]
	internal sealed class TaskApplier
	{
		internal BattleSlotView Task;

		internal DFLobbyMaster Lobby;

		public TaskApplier(BattleSlotView task, DFLobbyMaster lobby)
		{
			Task = task;
			Lobby = lobby;
		}

		/// <summary>
		/// Sets isOpeningUnit before starting to open the unit, then clears the primary button's
		/// click handler so a later click does not start the open again.
		/// </summary>
		public void ApplyTask()
		{
			Lobby.isOpeningUnit = Core.AssemblyLoader.GetInt(136432) != 0;
			Lobby.OpenUnitStart(Task.Second, Task.Root, Task.Highlight);
			Task.PrimaryButton.SetOnClick(null);
		}
	}

	[Serializable]
	internal sealed class FirstFlagSetter
	{
		internal CardView State;

		public FirstFlagSetter(CardView state)
		{
			State = state;
		}

		/// <summary>
		/// Sets IsSelected from a configured integer (nonzero is true) and returns the same value,
		/// for callers that need a bool result.
		/// </summary>
		public bool ApplyFirstFlag()
		{
			bool value = Core.AssemblyLoader.GetInt(136436) != 0;
			State.IsSelected = value;
			return value;
		}
	}

	[Serializable]
	internal sealed class SecondFlagSetter
	{
		internal CardView State;

		public SecondFlagSetter(CardView state)
		{
			State = state;
		}

		/// <summary>
		/// Same pattern as ApplyFirstFlag, applied to IsLocked.
		/// </summary>
		public bool ApplySecondFlag()
		{
			bool value = Core.AssemblyLoader.GetInt(136440) != 0;
			State.IsLocked = value;
			return value;
		}
	}

	[Serializable]
	internal sealed class StateApplier
	{
		internal DFLobbyMaster Lobby;

		internal CardView State;

		public StateApplier(DFLobbyMaster lobby, CardView state)
		{
			Lobby = lobby;
			State = state;
		}

		/// <summary>
		/// Starts opening the card's unit, then detaches the card button's click handler.
		/// </summary>
		public void ApplyState()
		{
			Lobby.OpenUnitStart(State.Data, State.Root, State.Badge);
			State.Button.SetOnClick(null);
		}
	}

	[Serializable]
	internal sealed class RefreshRequestData
	{
		internal DFLobbyMaster Lobby;

		internal RefreshTimerData Timestamp;

		public RefreshRequestData(DFLobbyMaster lobby, RefreshTimerData timestamp)
		{
			Lobby = lobby;
			Timestamp = timestamp;
		}

		/// <summary>
		/// lastCheck is written only when the response has an error or an unexpected status. A
		/// successful response leaves it unchanged.
		/// </summary>
		public void AssignTimestamp(object error, int status, Dictionary<string, object> data)
		{
			if (RuntimeServices.ToBool(error) || status != Core.AssemblyLoader.GetInt(136444))
			{
				Lobby.lastCheck = Timestamp.Timestamp;
			}
		}
	}

	[Serializable]
	internal sealed class BatteryNoticeHandler
	{
		internal BatteryNoticeData Error;

		internal DFLobbyMaster Lobby;

		public BatteryNoticeHandler(BatteryNoticeData error, DFLobbyMaster lobby)
		{
			Error = error;
			Lobby = lobby;
		}

		/// <summary>
		/// Closes the current message and raises the overlay countdown before sending the notice
		/// code. The response goes to the lobby's HandleSimpleResponse.
		/// </summary>
		public void ReportError()
		{
			DFOverlay.GetInstance().CloseMessage();
			DFOverlay.GetInstance().IncreaseCountdown();
			DFNetwork.GetInstance().SendNoticeCode(Error.Code.ToString(), DFNetwork.EXCEPTION_CB, new ResultCallback(Lobby.HandleSimpleResponse));
		}
	}

	[Serializable]
	internal sealed class DialogOpener
	{
		internal MessageDialogData Data;

		public DialogOpener(MessageDialogData data)
		{
			Data = data;
		}

		public void OpenDialog()
		{
			DFOverlay.GetInstance().ShowInfoMessage(Data.Message, Data.Buttons, null);
		}
	}

	[Serializable]
	internal sealed class UrlOpener
	{
		internal UrlData Data;

		public UrlOpener(UrlData data)
		{
			Data = data;
		}

		public void OpenLink()
		{
			UnityEngine.Application.OpenURL(Data.Url);
		}
	}

	[Serializable]
	internal sealed class LinkOpener
	{
		internal LinkDialogData Data;

		public LinkOpener(LinkDialogData data)
		{
			Data = data;
		}

		/// <summary>
		/// Closes the overlay message before leaving for the URL.
		/// </summary>
		public void CloseAndOpenLink()
		{
			DFOverlay.GetInstance().CloseMessage();
			UnityEngine.Application.OpenURL(Data.Url);
		}
	}

	[Serializable]
	internal sealed class LinkDialogPresenter
	{
		internal LinkDialogData Data;

		public LinkDialogPresenter(LinkDialogData data)
		{
			Data = data;
		}

		public void ShowLinkDialog()
		{
			// The confirm callback is a new LinkOpener holding this same LinkDialogData instance,
			// so it opens whatever Url the data holds when the user confirms.
			DFOverlay.GetInstance().ShowConfirmMessage(Data.Title, Data.Buttons, new VoidCallback(new LinkOpener(Data).CloseAndOpenLink), null);
		}
	}

	[Serializable]
	internal sealed class OverlayDepthResetter
	{
		internal int Depth;

		internal DFLobbyMaster Lobby;

		internal UnityEngine.Vector3 Position;

		public OverlayDepthResetter(int depth, DFLobbyMaster lobby, UnityEngine.Vector3 position)
		{
			Depth = depth;
			Lobby = lobby;
			Position = position;
		}

		/// <summary>
		/// Hides the message panels and starts the guild routine, then moves the overlay to a
		/// configured z. Vector3 is a struct, so the position is read, changed and assigned back;
		/// setting z on transform.localPosition directly would not change the transform.
		/// </summary>
		public void ResetOverlayPosition()
		{
			DFOverlay.GetInstance().HideMessagePanels();
			Lobby.StartGuildRoutine();
			Depth = Core.AssemblyLoader.GetInt(136448);
			Position = DFOverlay.GetInstance().transform.localPosition;
			Position.z = Depth;
			DFOverlay.GetInstance().transform.localPosition = Position;
		}
	}

	[Serializable]
	internal sealed class PositionedResultHandler
	{
		internal UnityEngine.Vector3 BasePosition;

		internal DFLobbyMaster Lobby;

		internal SlotSnapshot Slots;

		internal int Depth;

		internal int NextDepth;

		internal UnityEngine.Vector3 Position;

		public PositionedResultHandler(UnityEngine.Vector3 basePosition, DFLobbyMaster lobby, SlotSnapshot slots, int depth, int nextDepth, UnityEngine.Vector3 position)
		{
			BasePosition = basePosition;
			Lobby = lobby;
			Slots = slots;
			Depth = depth;
			NextDepth = nextDepth;
			Position = position;
		}

		/// <summary>
		/// On failure it moves the overlay to a configured z and shows the error message; closing
		/// the message runs an OverlayDepthResetter built from NextDepth and BasePosition. On
		/// success it stores the Slots array itself in Properties under a fixed key and starts the
		/// PvP rank routine. Properties is left untouched on failure.
		/// </summary>
		public void HandleResponse(object error, int status, Dictionary<string, object> data)
		{
			if (RuntimeServices.ToBool(error) || status != Core.AssemblyLoader.GetInt(136452))
			{
				Depth = Core.AssemblyLoader.GetInt(136456);
				Position = DFOverlay.GetInstance().transform.localPosition;
				Position.z = Depth;
				DFOverlay.GetInstance().transform.localPosition = Position;
				DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().GetErrorMessage(error, data), new string[Core.AssemblyLoader.GetInt(136460)], new VoidCallback(new OverlayDepthResetter(NextDepth, Lobby, BasePosition).ResetOverlayPosition));
			}
			else
			{
				Slots.Properties[Core.ScriptLoader.GetString(149088)] = Slots.Slots;
				Lobby.StartPvpRankRoutine();
			}
		}
	}

	[Serializable]
	internal sealed class DepthPositionResetter
	{
		internal int Depth;

		internal UnityEngine.Vector3 Position;

		internal DFLobbyMaster Lobby;

		public DepthPositionResetter(int depth, UnityEngine.Vector3 position, DFLobbyMaster lobby)
		{
			Depth = depth;
			Position = position;
			Lobby = lobby;
		}

		/// <summary>
		/// Same steps as OverlayDepthResetter; only the configured depth read from
		/// Core.AssemblyLoader differs.
		/// </summary>
		public void ResetDepthPosition()
		{
			DFOverlay.GetInstance().HideMessagePanels();
			Lobby.StartGuildRoutine();
			Depth = Core.AssemblyLoader.GetInt(136464);
			Position = DFOverlay.GetInstance().transform.localPosition;
			Position.z = Depth;
			DFOverlay.GetInstance().transform.localPosition = Position;
		}
	}

	[Serializable]
	internal sealed class SlotListResponseHandler
	{
		internal UnityEngine.Vector3 Position;

		internal int Depth;

		internal int NextDepth;

		internal SlotSnapshot Slots;

		internal UnityEngine.Vector3 BasePosition;

		internal DFLobbyMaster Lobby;

		public SlotListResponseHandler(UnityEngine.Vector3 position, int depth, int nextDepth, SlotSnapshot slots, UnityEngine.Vector3 basePosition, DFLobbyMaster lobby)
		{
			Position = position;
			Depth = depth;
			NextDepth = nextDepth;
			Slots = slots;
			BasePosition = basePosition;
			Lobby = lobby;
		}

		/// <summary>
		/// Mirrors PositionedResultHandler, but on success it stores a new array copied from
		/// SlotList with ToArray. Later edits to the list therefore do not show up in Properties.
		/// </summary>
		public void HandleSlotResponse(object error, int status, Dictionary<string, object> data)
		{
			if (RuntimeServices.ToBool(error) || status != Core.AssemblyLoader.GetInt(136468))
			{
				NextDepth = Core.AssemblyLoader.GetInt(136472);
				Position = DFOverlay.GetInstance().transform.localPosition;
				Position.z = NextDepth;
				DFOverlay.GetInstance().transform.localPosition = Position;
				DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().GetErrorMessage(error, data), new string[Core.AssemblyLoader.GetInt(136476)], new VoidCallback(new DepthPositionResetter(Depth, BasePosition, Lobby).ResetDepthPosition));
			}
			else
			{
				Slots.Properties[Core.ScriptLoader.GetString(149088)] = Slots.SlotList.ToArray();
				Lobby.StartPvpRankRoutine();
			}
		}
	}

	[Serializable]
	internal sealed class PositionResetter
	{
		internal int Depth;

		internal UnityEngine.Vector3 Position;

		internal DFLobbyMaster Lobby;

		public PositionResetter(int depth, UnityEngine.Vector3 position, DFLobbyMaster lobby)
		{
			Depth = depth;
			Position = position;
			Lobby = lobby;
		}

		/// <summary>
		/// Same hide, guild routine and z-reset sequence as the other resetters, with its own
		/// configured depth.
		/// </summary>
		public void ResetDepthPosition()
		{
			DFOverlay.GetInstance().HideMessagePanels();
			Lobby.StartGuildRoutine();
			Depth = Core.AssemblyLoader.GetInt(136480);
			Position = DFOverlay.GetInstance().transform.localPosition;
			Position.z = Depth;
			DFOverlay.GetInstance().transform.localPosition = Position;
		}
	}

	[Serializable]
	internal sealed class ArrayResponseHandler
	{
		internal UnityEngine.Vector3 Position;

		internal DFLobbyMaster Lobby;

		internal UnityEngine.Vector3 BasePosition;

		internal SlotSnapshotB Slots;

		internal int Depth;

		internal int NextDepth;

		public ArrayResponseHandler(UnityEngine.Vector3 position, DFLobbyMaster lobby, UnityEngine.Vector3 basePosition, SlotSnapshotB slots, int depth, int nextDepth)
		{
			Position = position;
			Lobby = lobby;
			BasePosition = basePosition;
			Slots = slots;
			Depth = depth;
			NextDepth = nextDepth;
		}

		/// <summary>
		/// Same flow as PositionedResultHandler for a SlotSnapshotB. The failure path returns early
		/// instead of using an else.
		/// </summary>
		public void HandleArrayResponse(object error, int status, Dictionary<string, object> data)
		{
			if (RuntimeServices.ToBool(error) || status != Core.AssemblyLoader.GetInt(136484))
			{
				Depth = Core.AssemblyLoader.GetInt(136488);
				Position = DFOverlay.GetInstance().transform.localPosition;
				Position.z = Depth;
				DFOverlay.GetInstance().transform.localPosition = Position;
				DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().GetErrorMessage(error, data), new string[Core.AssemblyLoader.GetInt(136492)], new VoidCallback(new PositionResetter(NextDepth, BasePosition, Lobby).ResetDepthPosition));
				return;
			}
			Slots.Properties[Core.ScriptLoader.GetString(149088)] = Slots.Slots;
			Lobby.StartPvpRankRoutine();
		}
	}

	[Serializable]
	internal sealed class SlotPositionResetter
	{
		internal int Depth;

		internal UnityEngine.Vector3 Position;

		internal DFLobbyMaster Lobby;

		public SlotPositionResetter(int depth, UnityEngine.Vector3 position, DFLobbyMaster lobby)
		{
			Depth = depth;
			Position = position;
			Lobby = lobby;
		}

		/// <summary>
		/// Restores the overlay after the list response error message closes, using its own
		/// configured depth.
		/// </summary>
		public void ResetSlotPosition()
		{
			DFOverlay.GetInstance().HideMessagePanels();
			Lobby.StartGuildRoutine();
			Depth = Core.AssemblyLoader.GetInt(136496);
			Position = DFOverlay.GetInstance().transform.localPosition;
			Position.z = Depth;
			DFOverlay.GetInstance().transform.localPosition = Position;
		}
	}

	[Serializable]
	internal sealed class ListResponseHandler
	{
		internal DFLobbyMaster Lobby;

		internal int Depth;

		internal UnityEngine.Vector3 Position;

		internal SlotSnapshotB Slots;

		internal UnityEngine.Vector3 BasePosition;

		internal int NextDepth;

		public ListResponseHandler(DFLobbyMaster lobby, int depth, UnityEngine.Vector3 position, SlotSnapshotB slots, UnityEngine.Vector3 basePosition, int nextDepth)
		{
			Lobby = lobby;
			Depth = depth;
			Position = position;
			Slots = slots;
			BasePosition = basePosition;
			NextDepth = nextDepth;
		}

		/// <summary>
		/// List-based counterpart of ArrayResponseHandler: it stores a copy of SlotList on success,
		/// and on failure it resets the overlay through a SlotPositionResetter built from Depth and
		/// BasePosition.
		/// </summary>
		public void HandleListResponse(object error, int status, Dictionary<string, object> data)
		{
			if (RuntimeServices.ToBool(error) || status != Core.AssemblyLoader.GetInt(136500))
			{
				NextDepth = Core.AssemblyLoader.GetInt(136504);
				Position = DFOverlay.GetInstance().transform.localPosition;
				Position.z = NextDepth;
				DFOverlay.GetInstance().transform.localPosition = Position;
				DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().GetErrorMessage(error, data), new string[Core.AssemblyLoader.GetInt(136508)], new VoidCallback(new SlotPositionResetter(Depth, BasePosition, Lobby).ResetSlotPosition));
			}
			else
			{
				Slots.Properties[Core.ScriptLoader.GetString(149088)] = Slots.SlotList.ToArray();
				Lobby.StartPvpRankRoutine();
			}
		}
	}
}
