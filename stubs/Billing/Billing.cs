// Stand-in for the platform store's billing service (not rebuilt here): no store runs on this machine, so every purchase is answered unpaid and no price is known; only a test's own call may set another answer.
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: InternalsVisibleTo("Game.Tests")]

public static class Billing
{
	/// <summary>
	/// The answer to a purchase that was not paid.
	/// </summary>
	public const string UNPAID = "unpaid";

	private static string receipt_;

	/// <summary>
	/// Asks the store to charge for a product: the receipt of the payment, or null when unpaid.
	/// </summary>
	public static string Purchase(string productKey)
	{
		Debug.Log("Billing " + productKey + ": " + (receipt_ == null ? UNPAID : "paid"));
		return receipt_;
	}

	/// <summary>
	/// The store's price of a product: 0, as no store answers here.
	/// </summary>
	public static float GetPrice(string productKey)
	{
		return 0f;
	}

	/// <summary>
	/// For the tests only: the receipt that purchases answer with from now on (null: unpaid).
	/// </summary>
	internal static void SetReceiptForTest(string receipt)
	{
		receipt_ = receipt;
	}
}
