/*
 * Tool window view model for the conversion report. It builds messages from the current project's
 * report storage by joining each result message with the notes entry at the same index. It then
 * fills the table and toolbar view models. It reloads when the report content changes, and the
 * toolbar follows the active document. When a message changes, the notes text and resolved flag of
 * every message are written back into storage and only the notes file is saved. Read-only and
 * other IO failures are reported in a message box.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using NationalInstruments.Conversion.ConversionReport;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Core.Web;
using NationalInstruments.HelpServer.Triggers;
using NationalInstruments.Restricted.Conversion.ConversionReport.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Conversion.ConversionReport
{
	/// <summary>
	/// Provides the view model used in the Conversion User Message Control.
	/// </summary>
	internal class ConversionUserMessageControlViewModel : ToolWindowViewModelBase
	{
		/// <summary>
		/// Also used as the UniqueID metadata of the tool window type export below.
		/// </summary>
		public const string WindowIdValue = "{6730DA61-4CA6-4DE0-AC91-FB2D9CE613AA}";

		#region Accessors
		public Collection<ConversionUserMessage> ConversionMessages { get; }

		public ConversionMessagesTableViewModel ConversionMessagesTableViewModel { get; }

		public ConversionMessagesToolBarViewModel ConversionMessagesToolBarViewModel { get; set; }


		public ConversionMessagesDataSource ConversionMessagesDataSource { get; }

		#endregion

		private readonly NationalInstruments.Composition.ICompositionHost _host;

		private readonly ConversionReportContentProvider _conversionContentProvider;

		/// <summary>
		/// Constructor for the ConversionUserMessageControlViewModel.
		/// </summary>
		public ConversionUserMessageControlViewModel(ToolWindowEditSite editSite)
		{
			EditSite = editSite;
			_host = editSite.RootEditSite.Host;

			// The collection, data source and table must exist before the toolbar is built and
			// before PopulateConversionMessagesFromStorage runs, because that method uses all of
			// them.
			ConversionMessages = new Collection<ConversionUserMessage>();
			_conversionContentProvider = new ConversionReportContentProvider(_host);
			ConversionMessagesDataSource = new ConversionMessagesDataSource(this);
			// The service locator is bound to the loopback address and passed to the table view
			// model.
			var _httpServiceLocator = _host.GetSharedExportedValue<NationalInstruments.Core.Web.HttpServiceLocatorFactory>().CreateHttpServiceLocator(System.Net.IPAddress.Loopback);
			ConversionMessagesTableViewModel = new ConversionMessagesTableViewModel(ConversionMessagesDataSource, _conversionContentProvider, _httpServiceLocator);
			ConversionMessagesToolBarViewModel = new ConversionMessagesToolBarViewModel(ConversionMessagesTableViewModel);

			var currentProjectConversionReport = _host.GetSharedExportedValue<CurrentProjectConversionReport>();
			// Must run before any ReportStorage read, here and in the handlers.
			currentProjectConversionReport.InitializeWithProject(_host.GetSharedExportedValue<IDocumentManager>().ActiveProject);

			PopulateConversionMessagesFromStorage();

			currentProjectConversionReport.ReportContentChanged += (sender, args) => PopulateConversionMessagesFromStorage();
			RootEditSite.ActiveDocumentChanged += (s, e) =>
			{
				// A document that is not a DefinitionDocument passes null to the toolbar.
				ConversionMessagesToolBarViewModel.UpdateMessages(e.ActiveDocument as DefinitionDocument);
			};
			ConversionMessagesDataSource.MessageChanged += UpdateNotes;
			CreateViewHandler = () => new ConversionUserMessageControl(this);
		}

		/// <summary>
		/// Copies every message into the notes entry with the same index and then saves only the
		/// notes file. This relies on AllMessages keeping the order of the notes entries, which
		/// PopulateConversionMessagesFromStorage builds index by index. Resolved becomes
		/// "complete", otherwise "open". Nothing happens when no report is loaded.
		/// </summary>
		private void UpdateNotes(object sender, EventArgs args)
		{
			var reportStorage = _host.GetSharedExportedValue<CurrentProjectConversionReport>().ReportStorage;
			if (reportStorage != null)
			{
				for (var i = 0; i < ConversionMessagesDataSource.AllMessages.Count; i++)
				{
					var message = ConversionMessagesDataSource.AllMessages[i];
					reportStorage.ConversionNotes[i].Value = message.Notes;
					reportStorage.ConversionNotes[i].Status = message.Resolved ? "complete" : "open";
				}

				// LVPF#45505, catch if ReadOnly and warn
				try
				{
					reportStorage.SaveNotesOnly();
				}
				catch (IOException e) when (e.ShouldExceptionBeCaught())
				{
					// A read-only notes file gets its own message; other caught IO failures show
					// the exception message. In both cases the in-memory edits stay unsaved.
					if (LongPathFile.IsReadOnly(reportStorage.NotesFilePath))
					{
						new NIMessageBox
						{
							Button = NIMessageBoxButton.OK,
							Caption = ConversionReportResources.ErrorSavingNotesCaptionLabel,
							MessageBoxText = string.Format(CultureInfo.CurrentCulture, ConversionReportResources.ErrorSavingNotesMessageLabel, reportStorage.NotesFilePath),
						}.Show();
					}
					else
					{
						new NIMessageBox
						{
							Button = NIMessageBoxButton.OK,
							Caption = ConversionReportResources.ErrorSavingNotesCaptionLabel,
							MessageBoxText = e.Message,
						}.Show();
					}
				}
			}
		}

		/// <summary>
		/// Populates the ConversionReport and Messages collections using
		/// the messages file.
		/// </summary>
		private void PopulateConversionMessagesFromStorage()
		{
			var storage = _host.GetSharedExportedValue<CurrentProjectConversionReport>().ReportStorage;
			var results = storage?.ConversionResults;
			var notesInfos = storage?.ConversionNotes;

			// If the results or notes are missing, the current messages are kept unchanged, not
			// cleared.
			if (results?.Messages != null && notesInfos != null)
			{
				ConversionMessages.Clear();

				for (var j = 0; j < results.Messages.Count; j++)
				{
					var message = results.Messages[j];
					// Notes are matched to messages by position, so there must be at least as many
					// notes entries as messages.
					var notesInfo = notesInfos[j];

					ConversionMessages.Add(CreateConversionMessage(message, notesInfo));
					ConversionMessagesToolBarViewModel.AddMessageId(message.MessageId);

					foreach (var tag in ConversionReportHelper.EnumerateCategoryNamesForDropDown(message.Category))
					{
						ConversionMessagesToolBarViewModel.AddMessageTag(tag);
					}
				}

				// The table and toolbar are refreshed once, after the whole collection is rebuilt.
				ConversionMessagesTableViewModel.UpdateMessagesCollection(ConversionMessages);
				ConversionMessagesToolBarViewModel.OnRefreshMessages();
			}
		}

		private ConversionUserMessage CreateConversionMessage(ConversionReportMessage message, NotesInfo notesInfo)
		{
			return new ConversionUserMessage
			{
				Category = AlphabetizeCategoryTags(message.Category),
				SourceObjectName = message.SourceObjectName,
				SourceFilePath = message.SourceFilePath,
				Description = message.MessageDescription,
				MessageId = message.MessageId,
				NextGenFileAbsoluteQualifiedName = message.AbsoluteQualifiedName,
				SourceObjectId = message.SourceObjectId,
				NextGenObjectId = message.NewObjectId,
				Severity = message.Severity,
				Resolved = IsStatusComplete(notesInfo.Status),
				Notes = notesInfo.Value
			};
		}

		private static string AlphabetizeCategoryTags(string category)
		{
			// Sorts the comma-separated tags; "gui,block" becomes "block,gui" and null becomes an
			// empty string.
			return string.Join(",", (category ?? string.Empty).Split(',').OrderBy(s => s));
		}

		private bool IsStatusComplete(string status)
		{
			// Comparison ignores case, so "Complete" counts as resolved; null or any other value
			// counts as open.
			return string.Equals(status, "complete", StringComparison.OrdinalIgnoreCase);
		}
	}

	[NationalInstruments.Composition.Name(typeof(ConversionReportResources), "ConversionReport")]
	[System.ComponentModel.Composition.Export(typeof(IToolWindowType))]
	[System.ComponentModel.Composition.ExportMetadata("UniqueID", ConversionUserMessageControlViewModel.WindowIdValue)]
	[System.ComponentModel.Composition.ExportMetadata("SmallImagePath", @"")]
	[System.ComponentModel.Composition.ExportMetadata("LargeImagePath", @"")]
	[System.ComponentModel.Composition.ExportMetadata("DefaultCreationTime", ToolWindowCreationTime.AfterProjectCreated)]
	[System.ComponentModel.Composition.ExportMetadata("DefaultCreationMode", ToolWindowCreationMode.Auto)]
	[System.ComponentModel.Composition.ExportMetadata("DefaultLocation", ToolWindowLocation.Bottom)]
	[System.ComponentModel.Composition.ExportMetadata("AssociatedDocumentType", "")]
	[System.ComponentModel.Composition.ExportMetadata("Weight", 0.5)]
	[System.ComponentModel.Composition.ExportMetadata("ForceOpenPinned", true)]
	[System.ComponentModel.Composition.ExportMetadata("VisibleInApplicationMenu", VisibilityOption.Always)]
	internal class ConversionMessageControlType : ToolWindowType
	{
		/// <summary>
		/// Each call builds a new view model, and that constructor loads the report.
		/// </summary>
		public override IToolWindowViewModel CreateToolWindow(ToolWindowEditSite editSite)
		{
			return new ConversionUserMessageControlViewModel(editSite);
		}
	}
}
