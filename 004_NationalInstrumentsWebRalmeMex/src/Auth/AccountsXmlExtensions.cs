using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.Web.RalmeMex.Base;

namespace NationalInstruments.Web.RalmeMex.Auth
{
	/// <summary>
	/// Provides extension methods for <see cref="AccountXml"/> and <see cref="UserKeyXml"/>.
	/// </summary>
	public static class AccountsXmlExtensions
	{
		/// <summary>
		/// Converts the <see cref="AccountXml"/> XML array to an <see cref="Account"/> list.
		/// </summary>
		/// <param name="accountsXml">The XML array input.</param>
		/// <returns>An <see cref="Account"/> collection that represents the list.</returns>
		public static ReadOnlyCollection<Account> ToAccountsList(this AccountXml[] accountsXml)
		{
			// The list is created before the null check so a missing Accounts element gives an
			// empty collection, never null.
			List<Account> accountsList = new List<Account>();
			if (accountsXml != null)
			{
				foreach (AccountXml accountXml in accountsXml)
				{
					// Only AccountId is carried over, one Account per element and in document
					// order; duplicate IDs are kept as they are.
					Account account = new Account(accountXml.AccountId);

					accountsList.Add(account);
				}
			}

			// Callers get a read-only view, so the session's account list cannot be changed
			// through the returned collection.
			return accountsList.AsReadOnly();
		}

		/// <summary>
		/// Converts the <see cref="UserKeyXml"/> to a <see cref="UserKey"/>.
		/// </summary>
		/// <param name="keyXml">The XML input.</param>
		/// <returns>A <see cref="UserKey"/> that represents the key.</returns>
		public static UserKey ToKey(this UserKeyXml keyXml)
		{
			// A missing Key element yields null rather than an empty key, so callers must check
			// the key before using it.
			if (keyXml != null)
			{
				var permissions = new List<KeyPermission>();
				// An absent Permissions array becomes an empty permission list, so the key always
				// has a non-null collection.
				if (keyXml.Permissions != null)
				{
					foreach (var keyPermissionXml in keyXml.Permissions)
					{
						// Only the permission type is copied; Resource and Access from the XML are
						// not kept on the KeyPermission.
						permissions.Add(new KeyPermission(keyPermissionXml.PermissionType));
					}
				}
				return new UserKey(keyXml.PublicKey, keyXml.PrivateKey, keyXml.CreatedDate, keyXml.ExpirationDate, new ReadOnlyCollection<KeyPermission>(permissions));
			}
			return null;
		}
	}
}
