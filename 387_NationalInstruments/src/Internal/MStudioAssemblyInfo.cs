using System;
using NationalInstruments;

namespace NationalInstruments.Internal
{
    /// <summary>
    /// Represents an assembly's info.
    /// </summary>
    internal class MStudioAssemblyInfo
    {
        public const string Version = "8.9.35.104";
        internal static readonly System.DateTime StartDate = new System.DateTime(2009, 3, 1);
        internal static readonly System.DateTime ExpireDate = new System.DateTime(2009, 7, 1);
    
    
        /// <summary>
        /// Checks if current date is valid for Beta.  To be used only in Beta assembly.
        /// </summary>
        /// <returns>Whether the Beta expiration date has passed</returns>
        public static bool IsBetaExpired()
        {
            System.DateTime now = DateTime.Now;
            return (now >= ExpireDate) || (now < StartDate);
        }
    }
    
}
