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
