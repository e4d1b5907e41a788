/*
 * Stores a user's first name, last name and company as an immutable value. Two values are equal
 * only when all three strings match exactly, with null equal only to null.
 */
namespace NationalInstruments.LicenseManagement
{
	public struct UserInfo
	{
		private string firstName;

		private string lastName;

		private string company;

		public string FirstName
		{
			get
			{
				return firstName;
			}
			private set
			{
				firstName = value;
			}
		}

		public string LastName
		{
			get
			{
				return lastName;
			}
			private set
			{
				lastName = value;
			}
		}

		public string Company
		{
			get
			{
				return company;
			}
			private set
			{
				company = value;
			}
		}

		public UserInfo(string firstName, string lastName, string company)
		{
			this = default(UserInfo);
			FirstName = firstName;
			LastName = lastName;
			Company = company;
		}

		public static bool operator ==(UserInfo lhs, UserInfo rhs)
		{
			return lhs.Equals((object)rhs);
		}

		public static bool operator !=(UserInfo lhs, UserInfo rhs)
		{
			return !lhs.Equals((object)rhs);
		}

		public override bool Equals(object obj)
		{
			if (obj is UserInfo)
			{
				UserInfo other = (UserInfo)obj;
				return FirstName == other.FirstName && LastName == other.LastName && Company == other.Company;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// Each non-null string is XORed in, so field order does not affect the result.
			// Swapping first and last name gives the same hash, even though Equals treats the two
			// values as different.
			int hash = 0;
			if (FirstName != null)
			{
				hash ^= FirstName.GetHashCode();
			}
			if (LastName != null)
			{
				hash ^= LastName.GetHashCode();
			}
			if (Company != null)
			{
				hash ^= Company.GetHashCode();
			}
			return hash;
		}
	}
}
