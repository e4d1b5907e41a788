/*
 * Holds a component's name and version as an immutable value. Two values are equal only when both
 * strings match in an ordinal, case-sensitive comparison.
 */
namespace NationalInstruments.LicenseManagement
{
	public struct ComponentInfo
	{
		private string componentName;

		private string componentVersion;

		public string ComponentName
		{
			get
			{
				return componentName;
			}
			private set
			{
				componentName = value;
			}
		}

		public string ComponentVersion
		{
			get
			{
				return componentVersion;
			}
			private set
			{
				componentVersion = value;
			}
		}

		public ComponentInfo(string componentName, string componentVersion)
		{
			// Assigning default first makes every field definitely assigned, which C# requires
			// before a struct constructor may call the property setters.
			this = default(ComponentInfo);
			ComponentName = componentName;
			ComponentVersion = componentVersion;
		}

		public static bool operator ==(ComponentInfo lhs, ComponentInfo rhs)
		{
			return lhs.Equals((object)rhs);
		}

		public static bool operator !=(ComponentInfo lhs, ComponentInfo rhs)
		{
			return !lhs.Equals((object)rhs);
		}

		public override bool Equals(object obj)
		{
			if (obj is ComponentInfo)
			{
				ComponentInfo other = (ComponentInfo)obj;
				return ComponentName == other.ComponentName && ComponentVersion == other.ComponentVersion;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// Null strings add nothing, so a default ComponentInfo hashes to 0. Identical name and
			// version strings cancel under XOR, so ("1.0", "1.0") also hashes to 0.
			int hash = 0;
			if (ComponentName != null)
			{
				hash ^= ComponentName.GetHashCode();
			}
			if (ComponentVersion != null)
			{
				hash ^= ComponentVersion.GetHashCode();
			}
			return hash;
		}
	}
}
