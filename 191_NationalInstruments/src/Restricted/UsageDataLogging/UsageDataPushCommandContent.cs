/*
 * Records one usage-log entry for each command run in the studio window, skipping four
 * move-selection commands, commands with neither id nor label, and all commands while usage
 * logging is off. ExecuteCommand builds a source label, a selection identifier, a configuration
 * value, the selected item names and a filter string from the command and its parameter. It then
 * passes them, with the active document's log info, to CoreEventSource.Log.RecordCommandAction.
 * The source starts as the value CommandHelpers reports, and later checks can overwrite it in
 * order, so the last matching rule wins. The static predicates compare the command's UniqueId or
 * LabelTitle against the constants below.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.UsageDataLogging;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace NationalInstruments.Restricted.UsageDataLogging
{
	/// <summary>
	/// Custom push content class to log usage data information for different commands.
	/// </summary>
	[ExportPushCommandContent]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[BindsToKeyword("StudioWindow")]
	public class UsageDataPushCommandContent : PushCommandContent
	{
		/// <summary>
		/// The five *SourceToken values are the source labels written into the log entry, replacing
		/// the value CommandHelpers reports.
		/// </summary>
		private const string PaneToolbarSourceToken = "PaneToolbar";
		private const string FileMenuSourceToken = "FileMenu";
		private const string ConfigurationPaneSourceToken = "ConfigurationPane";
		private const string DocumentToolbarSourceToken = "DocumentToolbar";
		private const string ContextMenuSourceToken = "ContextMenu";
		/// <summary>
		/// Compared by exact equality with LabelTitle, unlike the id tokens below, which are
		/// matched as substrings.
		/// </summary>
		private const string CaptureDataLabelTitleToken = "_Capture Data";
		/// <summary>
		/// From here on, most constants are substrings searched for in a command's UniqueId, or in
		/// the text of a visual, data context or parameter.
		/// </summary>
		private const string ProjectExplorerCommandsToken = "NI.ProjectExplorerCommands";
		private const string LabViewDataCommandToken = "NI.LabVIEW.Data";
		private const string ApplicationMenuItem = nameof(ApplicationMenuItem);
		private const string ConfigurationPaneViewModel = nameof(ConfigurationPaneViewModel);
		private const string DocumentEditorItem = "DocumentEditorItem";
		private const string CoreServiceAggregator = "Core.ServiceAggregator";
		private const string SourceModelDesigner = "NI.SourceModel.Designer";
		private const string WiringCommandsRemoveBrokenWires = "NI.WiringCommands:RemoveBrokenWires";
		private const string DocumentCommands = "NI.DocumentCommands";
		private const string ShellCommands = "NI.ShellCommands";
		private const string IconEditorCommands = "NI.IconEditorCommands";
		private const string SplitViewCommands = "NI.SplitViewCommands";
		private const string GuidelinePanelCommands = "NI.GuidelinePanelCommands";
		private const string SubVICommand = "NI.VICommands";
		private const string TypePickerViewModel = nameof(TypePickerViewModel);
		private const string ControlRibbonCommands = "NI.ControlRibbonCommands";
		/// <summary>
		/// Compared against the source text itself, so the document-toolbar rule applies only while
		/// the reported source is still "Default".
		/// </summary>
		private const string Default = nameof(Default);
		private const string SizeEditorViewModelCommand = "SizeEditorViewModel";

		/// <inheritdoc />
		public override void ExecuteCommand(ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled)
		{
			// Runs before the logging-enabled check, so these commands are dropped either way;
			// handled is never set, so no command is blocked.
			if (FilterOutCommands(command, sender, commandParameter, editSite))
			{
				return;
			}
			// Do not generate ExecuteCommand message if usage logging is currently disabled
			if (!CoreEventSource.Log.IsUsageLoggingEnabled())
			{
				return;
			}
			// A command needs a UniqueId or a LabelTitle to be logged, because one of them becomes
			// the logged command name.
			if (!string.IsNullOrEmpty(command.UniqueId) || !string.IsNullOrEmpty(command.LabelTitle))
			{
				var pcp = commandParameter as BaseCommandParameter;
				var ce = commandParameter as ChoiceCommandParameter;
				var source = CommandHelpers.GetCommandSource(pcp).ToString(System.Globalization.CultureInfo.InvariantCulture);

				// Rename keeps its reported source. Other project explorer commands not from a
				// context menu, and LabVIEW data commands other than "_Capture Data", are logged
				// as coming from the pane toolbar.
				if (!IsRenameCommand(command))
				{
					if ((IsProjectExplorerCommand(command) && source != ContextMenuSourceToken) ||
						(IsLabViewDataCommand(command) && !IsCaptureDataLabelTitleCommand(command)))
					{
						source = PaneToolbarSourceToken;
					}
				}

				var selectionIdentifier = string.Empty;
				var configurationValue = string.Empty;
				var applyFilter = string.Empty;
				var selectedItems = new List<string>();

				if (pcp != null)
				{
					// For the apply-filter command, the selection identifier is the parameter's
					// own label title rather than a choice label.
					if (!string.IsNullOrEmpty(command.UniqueId) && command.UniqueId == ProjectExplorerCommands.ApplyFilterCommand.UniqueId)
					{
						selectionIdentifier = pcp.LabelTitle;
					}
					// Detects the file menu by looking for the type name in the visual's text, so
					// any visual whose text contains "ApplicationMenuItem" counts.
					if (pcp.AssociatedVisual != null && pcp.AssociatedVisual.ToString().Contains(ApplicationMenuItem))
					{
						source = FileMenuSourceToken;
					}
					var dataContext = pcp.AssociatedVisual != null ? ((FrameworkElement)(object)pcp.AssociatedVisual).DataContext : null;
					// A configuration pane data context, or a type picker, control ribbon or size
					// editor command, gives the configuration pane source. The selected choice's
					// label is used if there is one, otherwise the command label.
					if ((dataContext != null ? dataContext.ToString() : string.Empty).Contains(ConfigurationPaneViewModel) ||
						IsTypePickerViewModelCommand(command) || IsControlRibbonCommands(command) || IsSizeEditorViewModel(command))
					{
						source = ConfigurationPaneSourceToken;
						if (ce?.SelectedChoice != null)
						{
							selectionIdentifier = ((ChoiceCommandParameterChoice)(object)ce.SelectedChoice).Label;
						}
						else
						{
							selectionIdentifier = command.LabelTitle;
						}
						// Size editor commands take the parameter's value text. Any other command
						// here takes the checked state, and only when that state is not null.
						if (IsSizeEditorViewModel(command) && ((ValueCommandParameter)commandParameter).Value != null)
						{
							configurationValue = ((ValueCommandParameter)commandParameter).Value.ToString();
						}
						else
						{
							var commandParams = commandParameter as CheckableCommandParameter;
							if (commandParameter is CheckableCommandParameter && commandParams.IsChecked.HasValue)
							{
								configurationValue = ((CheckableCommandParameter)commandParameter).IsChecked.ToString();
							}
						}
					}
					var commandParamString = pcp.Parameter != null ? pcp.Parameter.ToString() : string.Empty;
					// This can override the configuration pane and file menu sources set above,
					// because it runs later.
					if (commandParamString.Contains(DocumentEditorItem) || commandParamString.Contains(CoreServiceAggregator) || (source == Default && IsDocumentToolbarCommand(command)))
					{
						source = DocumentToolbarSourceToken;
					}
					// Context menu checkable commands log the negation of IsChecked. For example,
					// IsChecked true is logged as "False", and the command label becomes the
					// selection identifier.
					if (source.Equals(ContextMenuSourceToken))
					{
						var pcommandParameter = commandParameter as CheckableCommandParameter;
						if (pcommandParameter != null && pcommandParameter.IsChecked.HasValue)
						{
							selectionIdentifier = command.LabelTitle;
							configurationValue = (!pcommandParameter.IsChecked.GetValueOrDefault()).ToString(System.Globalization.CultureInfo.InvariantCulture);
						}
					}

					// Selected items come from a SelectionCommandParameter service when it has any
					// items. Otherwise they come from the text of a ChoiceCommandParameter's
					// selected choice.
					var cmd = pcp.QueryService<SelectionCommandParameter>().FirstOrDefault();
					if (cmd != null && cmd.SelectedItems.Any())
					{
						selectedItems.AddRange(SelectedItemNames(cmd.SelectedItems));
					}
					else
					{
						var selectedChoice = pcp.QueryService<ChoiceCommandParameter>().FirstOrDefault();

						if (selectedChoice?.SelectedChoice != null)
						{
							selectedItems.Add(selectedChoice.SelectedChoice.ToString());
						}
					}

					// Any IUsageDataObject service supplies the filter string logged as
					// applyFilter.
					var usageDataAsString = pcp.QueryService<IUsageDataObject>().FirstOrDefault();
					if (usageDataAsString != null)
					{
						applyFilter = usageDataAsString.UsageData;
					}
				}

				// When the parameter yielded no items, the edit site's active selection is used. A
				// null edit site passes null, which SelectedItemNames turns into an empty list.
				if (!selectedItems.Any())
				{
					selectedItems = SelectedItemNames(editSite?.ActiveSelection);
				}
				// UniqueId wins over LabelTitle when both are set.
				var commandName = string.IsNullOrEmpty(command.UniqueId) ? command.LabelTitle : command.UniqueId;
				var logInfo = (editSite?.ActiveDocument?.Envoy).GetDocumentUsageLogInfo();
				var args = new CommandActionLogParams(commandName, selectionIdentifier, configurationValue, source, selectedItems, applyFilter, logInfo);
				CoreEventSource.Log.RecordCommandAction(args);
			}
		}

		/// <summary>
		/// Like the predicates below, this returns false for a null command or an empty UniqueId.
		/// </summary>
		private static bool IsRenameCommand(ICommandEx command)
		{
			return command != null && !string.IsNullOrEmpty(command.UniqueId) && command.UniqueId == ProjectExplorerCommands.RenameItemCommand.UniqueId;
		}

		private static bool IsProjectExplorerCommand(ICommandEx command)
		{
			// ProjectItemAddNewCommand counts as a project explorer command by its type, whatever
			// its UniqueId.
			return (command != null && !string.IsNullOrEmpty(command.UniqueId) && command.UniqueId.Contains(ProjectExplorerCommandsToken)) ||
			 command is NationalInstruments.ProjectExplorer.ProjectItemAddNewCommand;
		}

		private static bool IsLabViewDataCommand(ICommandEx command)
		{
			return command != null && !string.IsNullOrEmpty(command.UniqueId) && command.UniqueId.Contains(LabViewDataCommandToken);
		}

		private static bool IsCaptureDataLabelTitleCommand(ICommandEx command)
		{
			return command != null && !string.IsNullOrEmpty(command.LabelTitle) && command.LabelTitle == CaptureDataLabelTitleToken;
		}

		private static bool IsDocumentToolbarCommand(ICommandEx command)
		{
			// Matching is by substring, so any UniqueId containing one of these family names
			// counts as a document toolbar command.
			return command != null && !string.IsNullOrEmpty(command.UniqueId) &&
				(command.UniqueId.Contains(DocumentCommands) || command.UniqueId.Contains(ShellCommands) || command.UniqueId.Contains(IconEditorCommands) ||
				command.UniqueId.Contains(SplitViewCommands) || command.UniqueId.Contains(GuidelinePanelCommands) || command.UniqueId.Contains(SubVICommand) ||
				command.UniqueId.Contains(SourceModelDesigner) || command.UniqueId.Contains(WiringCommandsRemoveBrokenWires));
		}

		private static bool IsTypePickerViewModelCommand(ICommandEx command)
		{
			return command != null && !string.IsNullOrEmpty(command.UniqueId) && command.UniqueId.Contains(TypePickerViewModel);
		}

		private static bool IsControlRibbonCommands(ICommandEx command)
		{
			return command != null && !string.IsNullOrEmpty(command.UniqueId) && command.UniqueId.Contains(ControlRibbonCommands);
		}

		private static bool IsSizeEditorViewModel(ICommandEx command)
		{
			return command != null && !string.IsNullOrEmpty(command.UniqueId) && command.UniqueId.Contains(SizeEditorViewModelCommand);
		}

		/// <summary>
		/// Keeps only view models whose model is an Element that is not detached or detaching, and
		/// returns their node identifiers. Null input gives an empty list.
		/// </summary>
		private static List<string> SelectedItemNames(IEnumerable<IViewModel> selectedItemViewModels)
		{
			var selectedItemNames = new List<string>();
			if (selectedItemViewModels != null)
			{
				foreach (var item in selectedItemViewModels)
				{
					if (item.Model is Element && !((Element)item.Model).IsDetachedOrDetaching())
					{
						var nodeId = item.GetNodeIdentifier();
						selectedItemNames.Add(nodeId);
					}
				}
			}
			return selectedItemNames;
		}

		/// <summary>
		/// Returns true only when the command's UniqueId equals that of MoveSelectedUp, Down, Left
		/// or Right. The other arguments do not affect the result.
		/// </summary>
		private bool FilterOutCommands(ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite)
		{
			if (NationalInstruments.Shell.DocumentCommands.MoveSelectedUp.UniqueId == command.UniqueId || NationalInstruments.Shell.DocumentCommands.MoveSelectedDown.UniqueId == command.UniqueId || NationalInstruments.Shell.DocumentCommands.MoveSelectedLeft.UniqueId == command.UniqueId || NationalInstruments.Shell.DocumentCommands.MoveSelectedRight.UniqueId == command.UniqueId)
			{
				return true;
			}
			return false;
		}
	}
}
