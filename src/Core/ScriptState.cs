namespace Core
{

/// <summary>
/// Holds the state of a running script: the current line, the speaker and scene images, and the
/// callback to run when it finishes.
/// </summary>
[System.Serializable]
public sealed class ScriptState
{
	/// <summary>
	/// Kept out of serialization, so a saved ScriptState never carries a reference to the shared
	/// instance.
	/// </summary>
	[System.NonSerialized]
	private static ScriptState instance;

	private CampaignEvent currentEvent;

	private string currentScript;

	private int lineIndex;

	private string pendingLine;

	private Boo.Lang.ICallable onFinished;

	private string speaker;

	private string portrait;

	private string background;

	private float[] timings;

	private bool isRunning;

	public ScriptState()
	{
		// The timings array is created at a fixed length and filled before being assigned, so it
		// is never null after construction.
		float[] values = new float[AssemblyLoader.ccv(127590)];
		AssemblyLoader.ccv(values, 127594);
		timings = values;
	}

	[System.Serializable]
	internal sealed class CallbackEntry
	{
		internal string Name;

		internal Boo.Lang.ICallable Callback;

		public CallbackEntry()
		{
		}
	}

	[System.Serializable]
	internal sealed class ChoiceCallback
	{
		internal string Label;

		internal Boo.Lang.ICallable Action;

		public ChoiceCallback()
		{
		}
	}

	[System.Serializable]
	internal sealed class NamedPair
	{
		internal string First;

		internal string Second;

		public NamedPair()
		{
		}
	}

	/// <summary>
	/// Pairs a callback entry with the ScriptState that owns it, so the callback can reach its
	/// owner's state when it is called later.
	/// </summary>
	[System.Serializable]
	internal sealed class CallbackBinding
	{
		internal ScriptState.CallbackEntry Entry;

		internal ScriptState Owner;

		public CallbackBinding(ScriptState.CallbackEntry entry, ScriptState owner)
		{
			Entry = entry;
			Owner = owner;
		}
	}

	/// <summary>
	/// Same pairing as CallbackBinding, but for a choice and its action.
	/// </summary>
	[System.Serializable]
	internal sealed class ChoiceBinding
	{
		internal ScriptState Owner;

		internal ScriptState.ChoiceCallback Choice;

		public ChoiceBinding(ScriptState owner, ScriptState.ChoiceCallback choice)
		{
			Owner = owner;
			Choice = choice;
		}
	}

	/// <summary>
	/// Same pairing as CallbackBinding, for a pair of names.
	/// </summary>
	[System.Serializable]
	internal sealed class PairBinding
	{
		internal ScriptState Owner;

		internal ScriptState.NamedPair Pair;

		public PairBinding(ScriptState owner, ScriptState.NamedPair pair)
		{
			Owner = owner;
			Pair = pair;
		}
	}
}

}
