// Stands in for Google Play services' GoogleAuthUtil: a token the stand-in makes for the account and scope.
using System;
using System.Security.Cryptography;
using System.Text;
using Android.Accounts;
using Android.Content;

namespace Android.Gms.Auth
{
	public static class GoogleAuthUtil
	{
		public static string GetToken(Context context, Account account, string scope) =>
			"token-" + Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(account.Name + "\n" + scope))).ToLowerInvariant();
	}
}
