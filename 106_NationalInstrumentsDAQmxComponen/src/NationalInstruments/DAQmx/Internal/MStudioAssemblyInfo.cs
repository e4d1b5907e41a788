using System;

namespace NationalInstruments.DAQmx.Internal
{
    internal class MStudioAssemblyInfo
    {
        internal readonly static DateTime StartDate = new DateTime(0, 0, 0);
        internal readonly static DateTime ExpireDate = new DateTime(0, 0, 0);

        public static bool IsBetaExpired()
        {
            DateTime now = DateTime.Now;
            return ((now >= ExpireDate) || (now < StartDate));
        }
        public const string Version = "18.5.45.1";
    }
}
