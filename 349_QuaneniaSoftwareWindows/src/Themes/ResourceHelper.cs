using System;
using System.Reflection;

namespace QuaneniaSoftware.Windows.Themes {

	/// <summary>
	/// Provides helpers for locating resources that are compiled into assemblies.
	/// </summary>
	internal static class ResourceHelper {

		/// <summary>
		/// Returns the base of the pack URIs of an assembly's resources, such as <c>/Name;component/</c>, to which a
		/// resource's path in the assembly is appended.
		/// </summary>
		/// <param name="assembly">The assembly that holds the resources.</param>
		/// <returns>The base URI string, ending with a slash.</returns>
		public static string GetLocationUriStringBase(Assembly assembly) {
			if (assembly == null)
				throw new ArgumentNullException(nameof(assembly));

			return "/" + assembly.GetName().Name + ";component/";
		}
	}
}
