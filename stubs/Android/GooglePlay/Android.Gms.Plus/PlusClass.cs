// Stands in for Google Play services' Google+ API: the signed-in account is the device's account setting (Phone.Account).
using System.Globalization;
using System.Linq;
using Android.Gms.Common.Apis;
using Android.Gms.Plus.Model.People;
using Android.Host;

namespace Android.Gms.Plus
{
	public static class PlusClass
	{
		public static Api API { get; } = new Api();

		public static Scope ScopePlusProfile { get; } = new Scope();

		public static IAccount AccountApi { get; } = new Account();

		public static IPeople PeopleApi { get; } = new People();

		class Account : IAccount
		{
			public string GetAccountName(GoogleApiClient client) => Phone.Account;
		}

		class People : IPeople
		{
			public IPerson GetCurrentPerson(GoogleApiClient client) => client.IsConnected ? new Person(Phone.Account) : null;
		}

		// The person's name is read from the account's name: "jane.doe@..." is Jane Doe.
		class Person : IPerson, IPersonName
		{
			public Person(string account)
			{
				var parts = account.Split('@')[0].Split('.', '_').Where(p => p.Length > 0)
					.Select(p => CultureInfo.InvariantCulture.TextInfo.ToTitleCase(p)).ToList();
				GivenName = parts.FirstOrDefault();
				FamilyName = parts.Count > 1 ? string.Join(" ", parts.Skip(1)) : null;
			}

			public IPersonName Name => this;

			public string GivenName { get; }

			public string FamilyName { get; }

			public bool HasGivenName => GivenName != null;

			public bool HasFamilyName => FamilyName != null;
		}
	}

	public interface IAccount
	{
		string GetAccountName(GoogleApiClient client);
	}

	public interface IPeople
	{
		IPerson GetCurrentPerson(GoogleApiClient client);
	}

	// The code aliases this name (using Plus = Android.Gms.Plus.Plus) and calls PlusClass.
	public static class Plus
	{
	}
}

namespace Android.Gms.Plus.Model.People
{
	public interface IPerson
	{
		IPersonName Name { get; }
	}

	public interface IPersonName
	{
		string GivenName { get; }

		string FamilyName { get; }

		bool HasGivenName { get; }

		bool HasFamilyName { get; }
	}
}
