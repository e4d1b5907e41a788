using System;

namespace NationalInstruments.Internal
{
	class MStudioAssemblyInfo
	{
		public const string Version = "8.0.11.125";

        internal static readonly DateTime StartDate = new System.DateTime(2003, 7, 13);
        internal static readonly DateTime ExpireDate = new System.DateTime(2003, 11, 30);

        public static bool IsBetaExpired()
        {
            DateTime now = System.DateTime.Now;
            return (now >= ExpireDate) || (now < StartDate);
        }
    }
}
