using System;
using EnvDTE;
using Microsoft.VisualStudio.VCProjectEngine;
using VSLangProj;

namespace NationalInstruments.VSDesigner.VS
{
	/// <summary>
	/// An IDE project and the language it is written in.
	/// </summary>
	[CLSCompliant(false)]
	public class VsProject
	{
		private readonly Project project;

		public VsProject(Project project)
		{
			this.project = project;
		}

		/// <summary>
		/// The languages the integration generates code in.
		/// </summary>
		public enum ProjectType
		{
			CSharp,
			VisualBasic,
			CPP
		}

		/// <summary>
		/// The IDE's project.
		/// </summary>
		public Project Project
		{
			get { return project; }
		}

		/// <summary>
		/// The C# or Visual Basic project's references and imports; null for other projects.
		/// </summary>
		public VSProject VSProject
		{
			get { return project.Object as VSProject; }
		}

		/// <summary>
		/// The folder of the project file.
		/// </summary>
		public string Directory
		{
			get { return System.IO.Path.GetDirectoryName(project.FullName); }
		}

		/// <summary>
		/// True when the project file may not be written.
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				string file = project.FullName;
				return System.IO.File.Exists(file) && (System.IO.File.GetAttributes(file) & System.IO.FileAttributes.ReadOnly) != 0;
			}
		}

		public bool IsVB
		{
			get { return string.Equals(project.Kind, PrjKind.prjKindVBProject, StringComparison.OrdinalIgnoreCase); }
		}

		public bool IsCSharp
		{
			get { return string.Equals(project.Kind, PrjKind.prjKindCSharpProject, StringComparison.OrdinalIgnoreCase); }
		}

		/// <summary>
		/// A Visual C++ project, whose automation object is the VC project engine's project.
		/// </summary>
		public bool IsVc
		{
			get { return project.Object is VCProject; }
		}
	}
}
