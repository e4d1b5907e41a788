using System;
namespace NationalInstruments.Internal
{
	internal class MStudioAssemblyInfo
	{
		public const string Version = "8.3.20.13";
		internal static readonly DateTime StartDate = new DateTime(2003, 12, 1);
		internal static readonly DateTime ExpireDate = new DateTime(2004, 12, 1);

		public static bool IsBetaExpired()
		{
			DateTime now = DateTime.Now;
			return now >= ExpireDate || now < StartDate;
		}
	}
}
