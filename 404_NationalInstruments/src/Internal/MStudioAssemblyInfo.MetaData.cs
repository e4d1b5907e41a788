/*
 * Holds the assembly's version string and a beta window bounded by StartDate and ExpireDate, and
 * reports whether the local clock falls outside that window.
 */
using System;

namespace NationalInstruments.Internal
{
	internal class MStudioAssemblyInfo
	{
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1802:AvoidUnusedPrivateFields"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId="version"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
		public const string Version = "8.5.11.308";

		/// <summary>
		/// The day argument is written as one less than the intended day, so the inclusive start
		/// falls a day earlier.
		/// </summary>
		internal static readonly DateTime StartDate = new DateTime(2007, 7, 9-1);		// inclusive
		internal static readonly DateTime ExpireDate = new DateTime(2007, 9, 24);		// exclusive

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]		// only called in debug
		public static bool IsBetaExpired()
		{
			DateTime now = DateTime.Now;

			// The check is expired both after the window and before it, so a clock set too early
			// also counts as expired; DateTime.Now is local time, so the result depends on the
			// machine's clock and time zone.
			return now >= ExpireDate || now < StartDate;
		}
	}
}
