using System;

namespace NationalInstruments.Internal
{
    internal class MStudioAssemblyInfo
    {
        #region Constants

        public const string Version_Year = "2019";
        public const short MajorVersion = 19;
        public const short MinorVersion = 0;
        public const short MaintVersion = 0;
        internal const int BuildVersion = 22;
        public const string Version = "19.0.0.22";

        internal static readonly DateTime StartDate = new DateTime(2018, 9, 24);
        internal static readonly DateTime ExpireDate = new DateTime(2019, 7, 31);

        #endregion

        #region Public Methods

        public static bool IsBetaExpired()
        {
            DateTime now = DateTime.Now;
            return now >= ExpireDate || now < StartDate;
        }

        #endregion
    }
}
