using System;

namespace NationalInstruments.Internal
{
	internal class MStudioAssemblyInfo
	{
		public const string Version = "15.1.40.49152";

		public const int MajorVersion = 15;

		public const int MinorVersion = 1;

		public const int MaintVersion = 0;

		internal static readonly DateTime StartDate = new DateTime(1900, 1, 1, 0, 0, 0);

		internal static readonly DateTime ExpireDate = new DateTime(1900, 1, 1, 0, 0, 0);

		internal const string MSFamilyID = "MStudio_ADE_150000";

		public static bool IsBetaExpired()
		{
			DateTime now = DateTime.Now;
			if (!(now >= MStudioAssemblyInfo.ExpireDate))
			{
				return now < MStudioAssemblyInfo.StartDate;
			}
			return true;
		}
	}
}
