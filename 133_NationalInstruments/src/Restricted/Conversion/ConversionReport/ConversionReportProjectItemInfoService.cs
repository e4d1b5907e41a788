using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.ConversionReport;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Conversion.ConversionReport
{
	/// <summary>
	/// ImmediateBind attaches the service as soon as a conversion report item is bound, so the
	/// edit, rename and remove rules apply from the start.
	/// </summary>
	[ExportEnvoyServiceFactory(typeof(IProjectItemInfo))]
	[ProvidedInterface(typeof(IProjectItemProvideContextMenuItems))]
	[ProvidedInterface(typeof(IProjectItemFileSupport))]
	[BindsToModelDefinitionType(ConversionReportDefinition.ModelDefinitionTypeString)]
	[ImmediateBind]
	internal class ConversionReportProjectItemInfoServiceFactory : EnvoyServiceFactory
	{
		protected override EnvoyService CreateService()
		{
			return Host.CreateInstance<ConversionReportProjectItemInfoService>();
		}
	}

	internal class ConversionReportProjectItemInfoService : ProjectItemInfoSourceFileReferenceDefaultService, IProjectItemFileSupport
	{
		#region ProjectItemInfoService overrides

		/// <summary>
		/// Opening the item always shows the tool window instead of a document editor.
		/// </summary>
		public override void EditDocument(ProjectItemViewModel projectItemViewModel, EditDocumentInfo info)
		{
			// Open Conversion Report Window on edit request
			ShowConversionReportWindow();
		}

		#endregion

		#region Helper methods

		/// <summary>
		/// Show Conversion Report window
		/// </summary>
		private void ShowConversionReportWindow()
		{
			ConversionReportToolWindowHelper.ShowConversionReportWindow(AssociatedEnvoy.Host);
		}

		#endregion

		#region IProjectItemFileSupport Implementation

		//Note that OnPathChanged <= OnOpenOrCreate <= EditDef, so we have to throw an invalid operation exception rather than setting
		//the new path. We don't want to allow renaming of this file because the filetabview model always recreates a viewmodel when creating a file.
		//Disable renaming as well -- only allow commands that remove the conversion report from the project (Delete isn't a valid option for this file
		//because deleting a .lvlp item does not require confirmation).
		public void OnPathChanged(string newPath, string oldPath, out IEnumerable<KeyValuePair<string, string>> additionalPathsToChange)
		{
			// Any path change is refused by throwing, which also blocks moves that arrive through
			// opening or creating.
			throw new InvalidOperationException("Can't change the path for a conversion report");
		}

		public override string DisplayName => ConversionReportHelper.ConversionReport;

		public override bool CanRename => false;

		public override bool CanRemoveFromProject => true;

		public override void OnRemoveFromProject()
		{
			// The window is closed before the item is removed, so it doesn't keep showing a report
			// that is no longer in the project.
			ConversionReportToolWindowHelper.CloseConversionReportWindow(AssociatedEnvoy.Host);
			base.OnRemoveFromProject();
		}

		public override bool CanDelete => false;

		/// <summary>
		/// Null when the envoy or its reference definition is missing, or when the definition is
		/// not a conversion report.
		/// </summary>
		public string FullPath => (AssociatedEnvoy?.ReferenceDefinition as ConversionReportDefinition)?.StoragePath;

		public IEnumerable<string> AdditionalFullPaths => Enumerable.Empty<string>();

		#endregion
	}
}
