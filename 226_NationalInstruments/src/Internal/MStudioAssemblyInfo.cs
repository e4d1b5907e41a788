using System;
namespace NationalInstruments.Internal
{
	/// <exclude />
	class MStudioAssemblyInfo
	{
        internal static readonly DateTime		StartDate			= new DateTime(2012, 7, 1);

        internal static readonly DateTime		ExpireDate			= new DateTime(2013, 5, 1);

        public const string				Version		            = "13.0.40.167";

        public static bool IsBetaExpired()
        {
            DateTime date = DateTime.Now;
            return (date >= ExpireDate || date < StartDate);
        }
	}
}
