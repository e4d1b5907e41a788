/*
 * Turns components, keys, versions and dates into display text, and parses date text back into
 * DateTimeOffset values. FormatDateValue writes LicenseUnbound as the same resource string that
 * ParseDate maps back to LicenseUnbound, so that value survives a round trip.
 */
using NationalInstruments.LicenseManagement.Engine;
using po;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Licensing
{
	internal static class FormatExtensions
	{
		private const string PermanentText = "permanent";
		private const string ZeroDateText = "1-jan-0";

		public static string FormatDate(this DateTimeOffset date)
		{
			return FormatDateValue(date);
		}

		public static string FormatComponents(this IEnumerable<Component> components)
		{
			return string.Join(ResourceStrings.CY(), components.Select((Component component) => StringUtils.FormatInternal(component.IsVersionInherited ? ResourceStrings.HE() : ResourceStrings.bw(), component.Name, component.Version.FormatVersion())));
		}

		public static string FormatComponents(this IEnumerable<LicenseKey> keys)
		{
			// Each key prints as its kind prefix followed directly by its value, the same form as
			// LicenseKey.ToString.
			return string.Join(ResourceStrings.CY(), keys.Select((LicenseKey key) => (string)key.GetKind() + key.GetValue()));
		}

		public static string FormatVersion(this LicensingVersion version)
		{
			return StringUtils.FormatInternal(ResourceStrings.z(), version.Major, version.Minor, version.Tiny);
		}

		public static DateTimeOffset ParseDate(string text)
		{
			if (StringComparer.Ordinal.Equals(text, ResourceStrings.DE()) || StringComparer.Ordinal.Equals(text, ResourceStrings.De()))
			{
				return ActivationCodeValidator.LicenseUnbound;
			}
			try
			{
				DateTime dateTime = DateTime.Parse(text, CultureInfo.InvariantCulture);
				// The parsed moment is moved to one tick before the next midnight, so the whole
				// named day is included.
				dateTime = dateTime.Date;
				dateTime = dateTime.AddDays(1.0);
				return ActivationCodeValidator.C(dateTime.AddTicks(-1L));
			}
			catch (FormatException)
			{
				Logger.AssertMessage(ResourceStrings.DF(), text);
				// Text that cannot be parsed is logged and mapped to ActivationCodeValidator.Ef
				// instead of throwing.
				return ActivationCodeValidator.Ef;
			}
		}

		public static string FormatDateValue(DateTimeOffset date)
		{
			if (date == ActivationCodeValidator.LicenseUnbound)
			{
				return ResourceStrings.DE();
			}
			return string.Format(CultureInfo.InvariantCulture, ResourceStrings.Df(), date.Day, DateTimeFormatInfo.InvariantInfo.AbbreviatedMonthNames[date.Month - 1], date.Year);
		}
	}
}
