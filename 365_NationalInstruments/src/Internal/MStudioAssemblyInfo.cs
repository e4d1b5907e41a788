namespace NationalInstruments.Internal
{
    using System;

    /// <summary>
    /// Provides runtime access to the version and beta period of this assembly.
    /// </summary>
    internal class MStudioAssemblyInfo
    {
        public const string Version = "8.0.11.125";
        internal static readonly DateTime StartDate = new DateTime(2008, 4, 10);
        internal static readonly DateTime ExpireDate = new DateTime(2009, 10, 30);
        
        /// <summary>
        /// Returns whether the beta period has expired for this assembly.
        /// </summary>
        /// <returns>whether the beta period has expired</returns>
        public static bool IsBetaExpired()
        {
            DateTime currentDate = DateTime.Now;
            return currentDate >= ExpireDate || currentDate < StartDate;
        }
    }
}
