/*
 * Decides which keys may become the current key, and orders keys so that eligible ones rank above
 * ineligible ones and, among eligible ones, Secondary ranks above Numbered. LicenseKey.Refresh
 * sorts descending with this comparer to choose the current key.
 */
using NationalInstruments.LicenseManagement.Engine;
using po;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Licensing
{
	internal class LicenseKeyComparer : IComparer<LicenseKey>
	{
		public static readonly LicenseKeyComparer Default = new LicenseKeyComparer();

		private static readonly string[] ExcludedPrefixes = new string[]
		{
			ResourceStrings.Dh(),
			ResourceStrings.DI(),
			ResourceStrings.Di(),
			ResourceStrings.DJ(),
			ResourceStrings.Dj(),
			ResourceStrings.DK()
		};

		public static bool IsEligibleKey(LicenseKey key)
		{
			if (key == null || string.IsNullOrEmpty(key.GetValue()))
			{
				return false;
			}
			if ((object)key.GetKind() == LicenseKey.KeyKind.Numbered)
			{
				return true;
			}
			if ((object)key.GetKind() == LicenseKey.KeyKind.Secondary)
			{
				if (LicensingEngine.GetMainDatastore().b())
				{
					return false;
				}
				if (SystemInformation.A())
				{
					return false;
				}
				if (ExcludedPrefixes.Any((string prefix) => key.GetValue().StartsWith(prefix, StringComparison.OrdinalIgnoreCase)))
				{
					return false;
				}
				// The first two characters are read as a hexadecimal byte, and bit 0x02 rejects
				// the key. For example, "3A" gives 0x3A, which has that bit set.
				if ((Convert.ToByte(key.GetValue().Substring(0, 2), 16) & 2) == 2)
				{
					return false;
				}
				return SystemInformation.A(key);
			}
			return false;
		}

		public int Compare(LicenseKey x, LicenseKey y)
		{
			bool xEligible = IsEligibleKey(x);
			bool yEligible = IsEligibleKey(y);
			// If only one side is eligible, bool ordering decides: an eligible x against an
			// ineligible y gives true.CompareTo(false) = 1. Two ineligible keys give 0.
			if (!(xEligible & yEligible))
			{
				return xEligible.CompareTo(yEligible);
			}
			return ((object)x.GetKind() == LicenseKey.KeyKind.Secondary).CompareTo((object)y.GetKind() == LicenseKey.KeyKind.Secondary);
		}
	}
}
