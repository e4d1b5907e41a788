using System.Diagnostics;
using System.IO;
using NationalInstruments.MeasurementStudio.Text;

namespace NationalInstruments.MeasurementStudio.Max
{
	/// <summary>
	/// Where the MAX helper library and the MAX assistants stand.
	/// </summary>
	static class Config
	{
		private const string DllName = "MaxDyn.dll";

		/// <summary>
		/// The MAX helper library is installed beside the Visual Studio program that loads this assembly.
		/// </summary>
		public static string DllPath
		{
			get
			{
				string programPath = Process.GetCurrentProcess().MainModule.FileName;
				return StringUtility.EnsureTrailingBackslash(Path.GetDirectoryName(programPath)) + DllName;
			}
		}

		/// <summary>
		/// The folder of the current MAX installation, which holds the assistants.
		/// </summary>
		public static string MaxAssistantDirectory
		{
			get
			{
				MaxDynDll.LoadDll();
				return MaxDynDll.GetCurrentMaxPath();
			}
		}
	}
}
