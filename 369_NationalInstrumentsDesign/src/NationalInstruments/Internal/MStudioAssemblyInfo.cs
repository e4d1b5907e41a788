using System;

namespace NationalInstruments.Internal
{
	internal class MStudioAssemblyInfo
	{
		internal static readonly DateTime StartDate = new DateTime (2007,4,1);
		internal static readonly DateTime ExpireDate = new DateTime (2007,10,1);

		/// <summary>Returns true if the current date is outside the beta timeframe.</summary>
		public static bool IsBetaExpired()
		{
			DateTime today = DateTime.Now;
			return today >= ExpireDate || today < StartDate;
		}

		/// <summary>Version of MStudio</summary>
		public const string Version = "8.1.20.472";
	}
}
