// Stand-in for the app store's billing service: every purchase is answered unpaid. Only a test's
// own call may set paid.
using System;

public static class StoreBilling
{
	public static bool paid;

	public static void Purchase(string productId, Action<bool> done)
	{
		Console.WriteLine("billing: " + productId + (paid ? " paid" : " unpaid"));
		done(paid);
	}
}
