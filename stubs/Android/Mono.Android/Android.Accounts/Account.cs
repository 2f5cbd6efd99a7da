// Stands in for Mono.Android's Android.Accounts.Account: an account's name.
using Android.Runtime;

namespace Android.Accounts
{
	[Register("android/accounts/Account", DoNotGenerateAcw = true)]
	public class Account : Java.Lang.Object
	{
		public Account(string name, string type)
		{
			Name = name;
		}

		public string Name { get; }
	}
}
