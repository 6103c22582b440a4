// Stand-in for the ad network's SDK: the lower banner, the full-screen ad and the offerwall. It
// prints what it is asked; the offerwall has no content unless a test gives it some.
using System;

public static class AdNetwork
{
	public static bool offerwallHasContent;
	public static Action<int> onEarnedCurrency;

	public static void ShowBanner(string position)
	{
		Console.WriteLine("ads: banner " + position + " shown");
	}

	public static void HideBanner(string position)
	{
		Console.WriteLine("ads: banner " + position + " hidden");
	}

	public static void ShowFullScreenAd()
	{
		Console.WriteLine("ads: full-screen ad shown");
	}

	public static bool RequestOfferwall()
	{
		Console.WriteLine("ads: offerwall requested, " + (offerwallHasContent ? "content ready" : "no content"));
		return offerwallHasContent;
	}

	public static void ShowOfferwall()
	{
		Console.WriteLine("ads: offerwall shown");
	}

	// What the network calls when the player has earned currency on the offerwall.
	public static void EarnCurrency(int amount)
	{
		Console.WriteLine("ads: offerwall earned " + amount);
		onEarnedCurrency(amount);
	}

	internal static void Reset()
	{
		offerwallHasContent = false;
	}
}
