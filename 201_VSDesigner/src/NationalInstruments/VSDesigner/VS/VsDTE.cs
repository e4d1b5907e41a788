using System;
using EnvDTE;

namespace NationalInstruments.VSDesigner.VS
{
	/// <summary>
	/// The IDE's automation object, which the IDE hands to the add-in when it connects.
	/// </summary>
	[CLSCompliant(false)]
	public sealed class VsDTE
	{
		private VsDTE()
		{
		}

		/// <summary>
		/// The IDE's automation object; null until the add-in is connected.
		/// </summary>
		public static DTE Instance { get; internal set; }

		/// <summary>
		/// True once the add-in is connected to the IDE.
		/// </summary>
		public static bool IsInitialized
		{
			get { return Instance != null; }
		}

		/// <summary>
		/// True when the Visual C++ project engine, whose projects hold Visual C++ references, can be loaded.
		/// </summary>
		public static bool VCProjectEngineInstalled
		{
			get
			{
				try
				{
					return VCProjectEngineAssembly() != null;
				}
				catch (System.IO.FileNotFoundException)
				{
					return false;
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static System.Reflection.Assembly VCProjectEngineAssembly()
		{
			return typeof(Microsoft.VisualStudio.VCProjectEngine.VCProject).Assembly;
		}

		/// <summary>
		/// The project selected in the IDE, or null when none is (or the add-in is not connected).
		/// </summary>
		public static Project ActiveProject
		{
			get
			{
				if (Instance == null)
				{
					return null;
				}
				Array projects = Instance.ActiveSolutionProjects as Array;
				if (projects == null || projects.Length == 0)
				{
					return null;
				}
				return projects.GetValue(0) as Project;
			}
		}

		/// <summary>
		/// The IDE's main window; the desktop while the add-in is not connected.
		/// </summary>
		public static WindowHandle WindowHandle
		{
			get { return new WindowHandle(Instance == null ? IntPtr.Zero : Instance.MainWindow.HWnd); }
		}
	}
}
