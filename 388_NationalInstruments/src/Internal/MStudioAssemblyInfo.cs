using System;
using System.Runtime.CompilerServices;

namespace NationalInstruments.Internal
{
	/// <summary>
	/// Used internally for version information.
	/// </summary>
	internal class MStudioAssemblyInfo
	{
		/// <summary>
		/// The beta start date
		/// </summary>
		internal static readonly DateTime StartDate = new DateTime(2012, 7, 1);

		/// <summary>
		/// The beta expire date.
		/// </summary>
		internal static readonly DateTime ExpireDate = new DateTime(2013, 5, 1);

		/// <summary>
		/// The version of the assembly.
		/// </summary>
		public const string Version = "13.0.35.121";

		/// <summary>Checks that today's date is within the range given by StartDate and ExpireDate.</summary>
		/// <returns>true if this build of Measurement Studio has beta expired, false otherwise.</returns>
		public static bool IsBetaExpired()
		{
			DateTime now = DateTime.Now;
			if (now < ExpireDate)
			{
				return now < StartDate;
			}
			return true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MStudioAssemblyInfo"/> class 
		/// </summary>
		public MStudioAssemblyInfo() { }
	}
}
