using System;

namespace NationalInstruments.Internal
{
    /// <summary>
    /// Helper containing product version information.
    /// </summary>
    internal class MStudioAssemblyInfo
    {
        /// <summary>
        /// Version of this DLL.
        /// </summary>
        public const string Version = "13.0.40.242";

        /// <summary>
        /// Year version of this DLL.
        /// </summary>
        public const string YearVersion = "2013";

        /// <summary>
        /// The major version number. 
        /// </summary>
        public const int MajorVersion = 13;

        /// <summary>
        /// The minor version number.  
        /// </summary>
        public const int MinorVersion = 0;

        /// <summary>
        /// The maintenance version number.  
        /// </summary>
        public const int MaintVersion = 0;

        /// <summary>
        /// MStudio beta start date.
        /// </summary>
        internal static readonly DateTime StartDate = new DateTime(2012, 7, 1);

        /// <summary>
        /// MStudio beta expiration date.
        /// </summary>
        internal static readonly DateTime ExpireDate = new DateTime(2013, 5, 1);

        /// <summary>
        /// Helper for determining whether or not the beta has expired.
        /// </summary>
        /// <returns>true, if the current machine-time is after the beta expiration date or before the beta start date.</returns>
        public static bool IsBetaExpired()
        {
            System.DateTime time = System.DateTime.Now;
            return (time >= ExpireDate || time < StartDate);
        }
    }
}
