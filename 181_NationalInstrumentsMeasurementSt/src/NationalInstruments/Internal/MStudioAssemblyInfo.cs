using System;

namespace NationalInstruments.Internal
{
    internal class MStudioAssemblyInfo
    {
        // AssemblyVersion -- The publicly shown version number of the assembly.
        public const string Version = "13.0.40.220"; // major.minor.revision.build

        public const string YearVersion = "2013"; // year.revision

        public const int MajorVersion = 13;

        public const int MinorVersion = 0;

        public const int MaintVersion = 0; // Formerly referred to as the revision number

        internal static readonly DateTime StartDate = new DateTime(2012, 7, 1);
        internal static readonly DateTime ExpireDate = new DateTime(2013, 5, 1); 
        // Returns if we are passed the ExpireDate or if we are before 
        // the StartDate.  Setting the computer clock back works!
        public static bool IsBetaExpired()
        {
			DateTime now = DateTime.Now;
			return ((now >= ExpireDate) || (now < StartDate));
		} // IsBetaExpired()
	}
}
