using System;

namespace NationalInstruments.Internal
{
    internal class MStudioAssemblyInfo
    {
        public const string Version = "15.0.45.49153";
        public const string Version_Year = "2015";

        public const int MajorVersion = 15;
        public const int MinorVersion = 0;
        public const int MaintVersion = 0;


        internal static readonly DateTime StartDate = new DateTime(1900, 1, 1);

        internal static readonly DateTime ExpireDate = new DateTime(1900, 1, 1);

        public static bool IsBetaExpired()
        {
            DateTime now = DateTime.Now;
            return (now >= ExpireDate || now < StartDate);
        }
    }


}
