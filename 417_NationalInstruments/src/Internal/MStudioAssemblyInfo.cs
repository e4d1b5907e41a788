using System;

namespace NationalInstruments.Internal
{
	internal class MStudioAssemblyInfo
	{
		public const string Version_Year = "2019";

		public const short MajorVersion = 19;
		public const short MinorVersion = 0;
		public const short MaintVersion = 0;

		/// <summary>
		/// Last 5 digits of the build version
		/// </summary>
		internal const int BuildVersion = 49154;

        // Internal build version of the product

        public const string Version = "19.0.45.49154";
		/// <summary>
		/// The window is half-open: it includes StartDate and excludes ExpireDate.
		/// </summary>
		internal static readonly DateTime StartDate = new DateTime(2018, 09, 24);
		internal static readonly DateTime ExpireDate = new DateTime(2019, 07, 31);

		/// <summary>
		/// Used to check if current date is beyond end of alpha so time bombs all binaries
		/// </summary>
		public static bool IsBetaExpired()
		{
			// Uses local time, so the result can change near midnight depending on the machine's
			// time zone.
			DateTime now = DateTime.Now;
			// A clock set before StartDate also counts as expired, so setting the clock back does
			// not extend the window.
			return (now >= ExpireDate) || (now < StartDate);
		}
	}
}
