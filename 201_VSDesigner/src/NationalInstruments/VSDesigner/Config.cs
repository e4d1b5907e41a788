using System;
using System.Diagnostics;
using System.IO;
using NationalInstruments.VSDesigner.ErrorHandling;
using NationalInstruments.VSDesigner.Utilities;

namespace NationalInstruments.VSDesigner
{
	/// <summary>
	/// Where the IDE, the MAX installation, the VXIplug&amp;play framework and LabWindows/CVI stand, and the edition
	/// of Measurement Studio that was bought. The assemblies of the integration derive their own marker classes from it.
	/// </summary>
	public class Config
	{
		protected Config()
		{
		}

		/// <summary>
		/// The folder of the IDE program that loads the integration.
		/// </summary>
		public static string InstallDir
		{
			get { return Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName); }
		}

		/// <summary>
		/// The folder of the current MAX installation, as the MAX helper library beside the IDE reports it.
		/// </summary>
		public static string MaxInstallDir
		{
			get
			{
				MaxDynLibrary.Load();
				return StringUtil.EnsureTrailingBackslash(MaxDynLibrary.GetCurrentMaxPath());
			}
		}

		/// <summary>
		/// The folder that holds the MAX assistants: the MAX installation folder.
		/// </summary>
		public static string MaxAssistantDir
		{
			get { return MaxInstallDir; }
		}

		/// <summary>
		/// The folder of the integration's own assemblies, beside which the assistants' code generators are installed.
		/// </summary>
		public static string CommonDirectory
		{
			get { return StringUtil.EnsureTrailingBackslash(Path.GetDirectoryName(typeof(Config).Assembly.Location)); }
		}

		/// <summary>
		/// The edition that was bought. It comes from the product's licence, which nothing in the tree grants: no edition
		/// is known, so the evaluation licence applies.
		/// </summary>
		public static string Edition
		{
			get { return null; }
		}

		/// <summary>
		/// The 32-bit Windows framework folder of the VXIplug&amp;play installation, which the VXIPNPPATH environment
		/// variable names.
		/// </summary>
		public static string VxiPnpPath
		{
			get
			{
				string root = Environment.GetEnvironmentVariable("VXIPNPPATH");
				if (root == null || root.Length == 0)
				{
					throw new MStudioException("VXIplug&play is not installed.", "The VXIPNPPATH environment variable is not set.");
				}
				return StringUtil.EnsureTrailingBackslash(StringUtil.EnsureTrailingBackslash(root) + "WinNT");
			}
		}

		/// <summary>
		/// The include folder of the VXIplug&amp;play framework.
		/// </summary>
		public static string VxiPnpIncludePath
		{
			get { return StringUtil.EnsureTrailingBackslash(VxiPnpPath + "include"); }
		}

		/// <summary>
		/// The Microsoft C import library folder of the VXIplug&amp;play framework.
		/// </summary>
		public static string VxiPnpLibPath
		{
			get { return StringUtil.EnsureTrailingBackslash(StringUtil.EnsureTrailingBackslash(VxiPnpPath + "lib") + "msc"); }
		}

		/// <summary>
		/// The knowledge base folder of the VXIplug&amp;play framework.
		/// </summary>
		public static string VxiPnpKBasePath
		{
			get { return StringUtil.EnsureTrailingBackslash(VxiPnpPath + "kbase"); }
		}

		/// <summary>
		/// Where LabWindows/CVI stands. The CVI development environment is a host program that is not in the tree, and
		/// nothing records where it is installed: each path reports that CVI is not installed.
		/// </summary>
		public sealed class CVI
		{
			private CVI()
			{
			}

			public static string InstallDir
			{
				get { throw NotInstalled(); }
			}

			public static string IncludePath
			{
				get { throw NotInstalled(); }
			}

			public static string ToolsLibPath
			{
				get { throw NotInstalled(); }
			}

			private static MStudioException NotInstalled()
			{
				return new MStudioException("LabWindows/CVI is not installed.", "No installation of the CVI development environment is recorded.");
			}
		}
	}
}
