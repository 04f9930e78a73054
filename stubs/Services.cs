// Stand-ins for the ad and billing services, which cannot be reached here.
using System;
using System.Collections.Generic;

/// <summary>
/// The ad service: showing an ad prints it and counts it.
/// </summary>
public static class AdService
{
	public static int shownCount { get; private set; }

	public static void Show()
	{
		shownCount++;
		Console.WriteLine("[ad] an ad is shown");
	}
}

/// <summary>
/// The billing service answers unpaid: every purchase request is refused, and a product counts as
/// bought only after a test's own call marks it.
/// </summary>
public static class BillingService
{
	static readonly HashSet<string> purchased = new HashSet<string>();

	public static void RequestPurchase(string productId)
	{
		Console.WriteLine("[billing] purchase of " + productId + " refused: no payment can be made here");
	}

	public static bool IsPurchased(string productId) => purchased.Contains(productId);

	/// <summary>
	/// For tests only; no start, setting or command calls it.
	/// </summary>
	public static void SetPurchasedForTest(string productId, bool bought)
	{
		if (bought) purchased.Add(productId);
		else purchased.Remove(productId);
	}
}
