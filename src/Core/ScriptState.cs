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

	public static ScriptState GetInstance()
	{
		if (instance == null)
			instance = new ScriptState();
		return instance;
	}

	/// <summary>
	/// A product's price, as the platform store (Billing) gives it.
	/// </summary>
	public float __ne52d9c508c502347344d8c07(object productKey)
	{
		return Billing.GetPrice(System.Convert.ToString(productKey));
	}

	/// <summary>
	/// A product's price as text; the key itself while the store gives no price.
	/// </summary>
	public string __n084fed08b978af4d7d196a74(string productKey)
	{
		float price = productKey == null ? 0f : Billing.GetPrice(productKey);
		return price > 0f ? price.ToString() : productKey;
	}

	/// <summary>
	/// Buys a product. With a store product key the platform store (Billing) charges first and an
	/// unpaid purchase ends there with the error Billing.UNPAID; the receipt of a paid one goes to
	/// the game's server, whose reply reaches onResult. Without a key the game's server sells it
	/// for in-game currency.
	/// </summary>
	public void __n2f0fd1e89b8de1d57292742e(object productId, string productKey, Boo.Lang.ICallable onResult)
	{
		string receipt = productKey == null ? null : Billing.Purchase(productKey);
		if (productKey != null && receipt == null)
			onResult.Call(new object[] { Billing.UNPAID, 0, null });
		else
			DFNetwork.GetInstance().__neda563dc67296b3286dea99a(System.Convert.ToString(productId), receipt, DFNetwork.EXCEPTION_CB, onResult);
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
