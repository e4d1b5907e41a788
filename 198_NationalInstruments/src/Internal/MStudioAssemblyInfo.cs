using System;

namespace NationalInstruments.Internal
{
        internal class MStudioAssemblyInfo
        {
            public const string Version = "18.5.45.0";

            internal static readonly DateTime StartDate = new DateTime(0, 0, 0);

            internal static readonly DateTime ExpireDate = new DateTime(0, 0, 0);

            public static bool IsBetaExpired()
            {
                DateTime now = DateTime.Now;

                return now >= ExpireDate || now < StartDate;
            }
        }
}
