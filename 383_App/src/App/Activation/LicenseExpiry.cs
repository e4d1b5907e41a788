/*
 * Computes, for one license, the whole days left until it ends, a separate fallback day count and
 * a validity flag, all fixed at construction from the license and the protected datastore.
 * Instances sort by days left, then by fallback days, so licenses with no known end (int.MinValue)
 * sort first.
 */
using System;
using System.Linq;
using Licensing;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.Engine.ProtectedDatastore;
using po;

namespace App.Activation
{
	internal class LicenseExpiry : IComparable<LicenseExpiry>
	{
		private readonly License license;

		/// <summary>
		/// Stays at the int.MinValue sentinel unless a usable end date is found, and HasExpiry
		/// treats any negative value as having no expiry.
		/// </summary>
		private readonly int expiryDays = GetNoExpiryDays();

		private readonly int fallbackDays = GetZeroDays();

		private readonly bool valid;

		private static readonly int noExpiryDays = int.MinValue;

		private static readonly int zeroDays = 0;

		public LicenseExpiry(License source)
		{
			license = source;
			// When source.F() is false, the datastore is never read and the instance keeps
			// int.MinValue, 0 and false.
			if (source.F())
			{
				DateTime todayUtc = TimeZoneInfo.ConvertTimeToUtc(DateTime.Today);
				LicenseSentry licenseSentry = LicensingEngine.GetProtectedDatastore().a()[source.k()];
				if (source.j().J() && !licenseSentry.Expired)
				{
					DateTime endDateUtc = licenseSentry.EndDateUtc;
					// For an empty sentry the end date is rebuilt. It starts at
					// ActivationCodeValidator.Eh and becomes today plus pf days when pf is set. It
					// then takes source.c() instead when the validator's a check is false for c()
					// and c() is earlier.
					if (LicenseSentry.IsNullOrEmpty(licenseSentry))
					{
						DateTime endDate = ActivationCodeValidator.Eh;
						if (source.j().pf.HasValue)
						{
							DateTime today = DateTime.Today;
							endDate = TimeZoneInfo.ConvertTimeToUtc(today.AddDays(source.j().pf.Value));
						}
						if (!ActivationCodeValidator.a(source.c()) && source.c().UtcDateTime < endDate)
						{
							endDate = source.c().UtcDateTime;
						}
						endDateUtc = endDate;
					}
					expiryDays = (ActivationCodeValidator.a(endDateUtc) ? CountDays(endDateUtc, todayUtc) : int.MinValue);
				}
				valid = (source.L() && !LicensingEngine.GetProtectedDatastore().B()[source.k()].Expired);
				if (source.j().pd != null)
				{
					if (source.j().pd.A().HasValue)
					{
						// A negative count from pd.A() is clamped to 0.
						fallbackDays = Math.Max(source.j().pd.A().Value, 0);
					}
					else if (source.j().pd.a().HasValue)
					{
						DateTime utcDateTime = source.j().pd.a().Value.UtcDateTime;
						fallbackDays = (ActivationCodeValidator.a(utcDateTime) ? CountDays(utcDateTime, todayUtc) : 0);
					}
					else
					{
						Logger.AssertMessage(ResourceStrings.Db(), source.j().pd.A(), source.j().pd.a());
					}
				}
			}
		}

		public static int GetNoExpiryDays() => noExpiryDays;

		public static int GetZeroDays() => zeroDays;

		public License GetRequest() => license;

		public int GetExpiryDays() => expiryDays;

		public bool IsValid() => valid;

		public int GetFallbackDays() => fallbackDays;

		public bool HasExpiry() => GetExpiryDays() >= 0;

		public bool IsUsable() => HasExpiry() || IsValid();

		public int CompareTo(LicenseExpiry other)
		{
			if (other == null)
			{
				return 1;
			}
			int result = GetExpiryDays().CompareTo(other.GetExpiryDays());
			if (result == 0)
			{
				result = GetFallbackDays().CompareTo(other.GetFallbackDays());
			}
			return result;
		}

		private static int CountDays(DateTime endUtc, DateTime startUtc)
		{
			// Whole days between two UTC instants, corrected by the last adjustment rule's
			// daylight delta when only one end falls in daylight saving. For example, a gap of
			// 24h30m that starts in daylight saving and ends outside it becomes 23h30m, which
			// gives 0 days.
			TimeSpan daylightDelta = TimeZoneInfo.Local.GetAdjustmentRules().ToList().LastOrDefault()?.DaylightDelta ?? TimeSpan.Zero;
			DateTime startLocal = TimeZoneInfo.ConvertTimeFromUtc(startUtc, TimeZoneInfo.Local);
			DateTime endLocal = TimeZoneInfo.ConvertTimeFromUtc(endUtc, TimeZoneInfo.Local);
			if (startLocal.IsDaylightSavingTime() && !endLocal.IsDaylightSavingTime())
			{
				return (endUtc - startUtc - daylightDelta).Days;
			}
			if (!startLocal.IsDaylightSavingTime() && endLocal.IsDaylightSavingTime())
			{
				return (endUtc - startUtc + daylightDelta).Days;
			}
			return (endUtc - startUtc).Days;
		}
	}
}
