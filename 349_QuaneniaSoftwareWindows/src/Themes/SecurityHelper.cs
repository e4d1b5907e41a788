using System;

namespace QuaneniaSoftware.Windows.Themes {

	/// <summary>
	/// Provides the security state of the running code.
	/// </summary>
	internal static class SecurityHelper {

		/// <summary>
		/// Gets whether the code runs with full trust (not in a partial-trust sandbox such as a browser host).
		/// </summary>
		public static bool IsFullTrust {
			get { return AppDomain.CurrentDomain.IsFullyTrusted; }
		}
	}
}
