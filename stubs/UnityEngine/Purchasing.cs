// Stand-in for the in-app billing service: no store is reached and every purchase answers "not paid".
// Only a test's own call to AnswerPaid may change that; nothing in the game or the example does.
namespace UnityEngine.Purchasing
{
	public static class Billing
	{
		static bool paid;

		public static bool Purchase(string product) { return paid; }

		public static void AnswerPaid(bool answer) { paid = answer; }
	}
}
