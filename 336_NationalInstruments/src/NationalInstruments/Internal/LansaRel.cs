using System;

namespace NationalInstruments.Internal
{
    static internal class LansaRel
    {
        public const string Version = "15.0.0.49152";
        internal static readonly DateTime ExpireDate = new DateTime(2011, 5, 15);
        internal static readonly DateTime StartDate = new DateTime(2011, 1, 15);
        public static bool IsBetaExpired()
        {
            DateTime today = DateTime.Now;
            return today >= ExpireDate || today < StartDate;
        }
    }
}
