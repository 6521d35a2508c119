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

	/// <summary>
	/// Store prices by product key, as the store last gave them.
	/// </summary>
	private System.Collections.Generic.Dictionary<string, float> prices = new System.Collections.Generic.Dictionary<string, float>();

	public static ScriptState kgw()
	{
		if (instance == null)
			instance = new ScriptState();
		return instance;
	}

	/// <summary>
	/// A product's price (0 while the store has not given one).
	/// </summary>
	public float __ne52d9c508c502347344d8c07(object productKey)
	{
		float price;
		return prices.TryGetValue(System.Convert.ToString(productKey), out price) ? price : 0f;
	}

	/// <summary>
	/// A product's price as text; the key itself while the store has not given one.
	/// </summary>
	public string __n084fed08b978af4d7d196a74(string productKey)
	{
		float price;
		return productKey != null && prices.TryGetValue(productKey, out price) ? price.ToString() : productKey;
	}

	/// <summary>
	/// Buying goes through the platform store, which does not run here: the purchase is answered
	/// unpaid.
	/// </summary>
	public void __n2f0fd1e89b8de1d57292742e(object productId, string productKey, Boo.Lang.ICallable onResult)
	{
		onResult.Call(new object[] { "unpaid", 0, null });
	}

	public void __nbeead77994cf573341ec17b5(object itemId, string productKey, Boo.Lang.ICallable onResult)
	{
		__n2f0fd1e89b8de1d57292742e(itemId, productKey, onResult);
	}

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
