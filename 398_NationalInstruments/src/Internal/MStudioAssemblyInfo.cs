using System;
using System.Security.Permissions;

namespace NationalInstruments.Internal
{
	internal class MStudioAssemblyInfo
	{
		public static bool IsBetaExpired()
		{
			DateTime now = DateTime.Now;
			return now >= ExpireDate || now < StartDate;
		}

		public const string Version_Year = "2019";
		public const short MajorVersion = 19;
		public const short MinorVersion = 0;
		public const short MaintVersion = 0;
		internal const int BuildVersion = 20;
		public const string Version = "19.0.45.20";
		internal static readonly DateTime StartDate = new DateTime(2018, 09, 24);
		internal static readonly DateTime ExpireDate = new DateTime(2019, 07, 31);
	}
}
