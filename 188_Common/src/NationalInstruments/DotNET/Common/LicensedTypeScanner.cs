using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reflection;

namespace NationalInstruments.DotNET.Common
{
	/// <summary>
	/// Finds the licensed types of an assembly: the lines a project's license file (.licx) holds for them.
	/// </summary>
	public sealed class LicensedTypeScanner
	{
		private LicensedTypeScanner()
		{
		}

		/// <summary>
		/// One line for each public type that names a license provider: the type's name and the assembly's full name,
		/// separated by commas.
		/// </summary>
		public static StringCollection FindLicensedTypes(string path)
		{
			StringCollection result = new StringCollection();
			Assembly assembly = Assembly.LoadFrom(path);
			foreach (Type type in assembly.GetExportedTypes())
			{
				if (type.GetCustomAttributes(typeof(LicenseProviderAttribute), false).Length > 0)
				{
					result.Add(type.FullName + ", " + assembly.FullName);
				}
			}
			return result;
		}
	}
}
