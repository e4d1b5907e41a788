using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Xml;
using System.Collections.ObjectModel;

using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Items.Configuration;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.UsageDataLogging;

namespace NationalInstruments.Restricted.UsageDataLogging
{
   /// <summary>
   /// Push command content that records usage data for executed commands.
   /// </summary>
   [ExportPushCommandContent]
   [BindsToKeyword("StudioWindow")]
   [EditorBrowsable(EditorBrowsableState.Never)]
   public class UsageDataPushRibbonContent : PushCommandContent
   {
      private const string PaneToolbarSourceToken = "PaneToolbar";
      private const string FileMenuSourceToken = "FileMenu";
      private const string ConfigurationPaneSourceToken = "ConfigurationPane";
      private const string DocumentToolbarSourceToken = "DocumentToolbar";
      private const string ContextMenuSourceToken = "ContextMenu";
      private const string CaptureDataLabelTitleToken = "_Capture Data";
      private const string ProjectExplorerCommandsToken = "NI.ProjectExplorerCommands";
      private const string LabViewDataCommandToken = "NI.LabVIEW.Data";
      private const string ApplicationMenuItem = "ApplicationMenuItem";
      private const string ConfigurationPaneViewModel = "ConfigurationPaneViewModel";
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
      private const string TypePickerViewModel = "TypePickerViewModel";
      private const string ControlRibbonCommands = "NI.ControlRibbonCommands";
      private const string Default = "Default";
      private const string SizeEditorViewModelCommand = "SizeEditorViewModel";

      public override void ExecuteCommand(ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled)
      {
         // Nothing is inspected or recorded unless usage logging is on, so the work below is
         // skipped entirely when logging is off.
         if (CoreEventSource.Log.IsUsageLoggingEnabled())
         {
            // In case of Cntrl + S <s:KeyBinding Property="Command" Value="{x:Static shellCommands:ShellCommands.Save}" Key="S" Modifiers="Control" />
            // Label title and XmlId are empty and arent required because all required information is passed by the string End.
            if (!string.IsNullOrEmpty(command.UniqueId) || !string.IsNullOrEmpty(command.LabelTitle))
            {
               // Either cast may yield null; when baseCommandParameter is null, only the command
               // id and the computed source are logged.
               BaseCommandParameter baseCommandParameter = commandParameter as BaseCommandParameter;
               ChoiceCommandParameter choiceParameter = commandParameter as ChoiceCommandParameter;
               string source = CommandHelpers.GetCommandSource(baseCommandParameter).ToString(CultureInfo.InvariantCulture);
               // This check is required for context menu case of the rename command as during this hierarchical part of the build tree is missing.
               if (!IsRenameCommand(command))
               {
                  // When commands are executed using context menu of the ribbon, LabelTitle is missing.
                  // For such commands as ProjectExplorer and LabView Data commands the LabelTitle is required in order to display them in the wiki.
                  if ((IsProjectExplorerCommand(command) && source != ContextMenuSourceToken) ||
                     (IsLabViewDataCommand(command) && !IsCaptureDataLabelTitleCommand(command)))
                  {
                     // Overrides the source computed from the parameter, so these commands are
                     // grouped under the pane toolbar no matter how they were invoked, except
                     // Project Explorer commands from a context menu and the "_Capture Data"
                     // command.
                     source = PaneToolbarSourceToken;
                  }
               }
               string commandParameterValue = string.Empty;
               string commandParameterString = string.Empty;
               string commandLabel = string.Empty;
               // Collects either help ids of selected items or the selected choice, never both.
               var choices = new Collection<string>();
               if (baseCommandParameter != null)
               {
                  // Get values for select centers and for the find box.
                  if (!string.IsNullOrEmpty(command.UniqueId) && command.UniqueId == ProjectExplorerCommands.ApplyFilterCommand.UniqueId)
                  {
                     // For the filter command the parameter's LabelTitle is the text typed into
                     // the find box.
                     commandParameterValue = baseCommandParameter.LabelTitle;
                  }

                  //get the commandParameterString for application menu
                  if (baseCommandParameter.AssociatedVisual != null && baseCommandParameter.AssociatedVisual.ToString().Contains(ApplicationMenuItem))
                  {
                     // Detected by substring on the visual's ToString, so any visual whose text
                     // contains the token counts as the application menu.
                     source = FileMenuSourceToken;
                  }
                  // The cast assumes AssociatedVisual is a FrameworkElement; any other visual type
                  // throws InvalidCastException here and nothing is recorded.
                  object dataContext = baseCommandParameter.AssociatedVisual != null ? ((FrameworkElement)baseCommandParameter.AssociatedVisual).DataContext : null;
                  //get the commandParameter for ConfigurationPaneViewModel
                  if ((dataContext != null ? dataContext.ToString() : string.Empty).Contains(ConfigurationPaneViewModel) ||
                     IsTypePickerViewModelCommand(command) ||
                     IsControlRibbonCommands(command) ||
                     IsSizeEditorViewModel(command))
                  {
                     // Type picker, control ribbon and size editor commands are forced to the
                     // configuration pane source even when the data context is not a configuration
                     // pane view model.
                     source = ConfigurationPaneSourceToken;
                     if (choiceParameter != null && choiceParameter.SelectedChoice != null)
                     {
                        // A selected choice's label wins over the command's own label title.
                        commandLabel = choiceParameter.SelectedChoice.Label;
                     }
                     else
                     {
                        commandLabel = command.LabelTitle;
                     }

                     // This cast assumes every SizeEditorViewModel command receives a
                     // ValueCommandParameter; another parameter type throws InvalidCastException,
                     // and a null parameter throws NullReferenceException.
                     if (IsSizeEditorViewModel(command) && ((ValueCommandParameter)commandParameter).Value != null)
                     {
                        commandParameterValue = ((ValueCommandParameter)commandParameter).Value.ToString();
                     }
                     else if (commandParameter is CheckableCommandParameter && (commandParameter as CheckableCommandParameter).IsChecked.HasValue)
                     {
                        // Logged as "True" or "False" here, the checked state as given, unlike the
                        // context menu branch below, which logs the opposite.
                        commandParameterValue = ((CheckableCommandParameter)commandParameter).IsChecked.ToString();
                     }
                  }
                  // Null parameters become an empty string so the Contains checks below cannot
                  // throw.
                  commandParameterString = baseCommandParameter.Parameter != null ? baseCommandParameter.Parameter.ToString() : string.Empty;
                  //get the commandParamater for DocumentToolbar
                  if (commandParameterString.Contains(DocumentEditorItem) || commandParameterString.Contains(CoreServiceAggregator) || (source == Default && IsDocumentToolbarCommand(command)))
                  {
                     source = DocumentToolbarSourceToken;
                  }
                  // Value will be null for ribbon commands from context menu as they arent toggle.
                  //Here we log the command label title and its value after the toggle.
                  if (source.Equals(ContextMenuSourceToken))
                  {
                     CheckableCommandParameter checkableCommandParameter = commandParameter as CheckableCommandParameter;
                     if (checkableCommandParameter != null && checkableCommandParameter.IsChecked.HasValue)
                     {
                        commandLabel = command.LabelTitle;
                        // The value logged is the opposite of IsChecked, recording the state after
                        // the toggle: IsChecked true logs "False", false logs "True".
                        commandParameterValue = checkableCommandParameter.IsChecked.Value ? Boolean.FalseString : Boolean.TrueString;
                     }
                  }
                  //get the commandParameter(selected choice for most controls and true/false for ExpanderEditorViewModel and FilteredEditorViewModel commands) for SelectCenters
                  SelectionCommandParameter selectionParameter = baseCommandParameter.QueryService<SelectionCommandParameter>().FirstOrDefault();
                  // Selected items are logged by help id; the choice parameter is consulted only
                  // when the selection is empty or absent.
                  if (selectionParameter != null && selectionParameter.SelectedItems.Any())
                  {
                     foreach (IViewModel selectedItem in selectionParameter.SelectedItems)
                     {
                        // if the selectedItem is a detached element or detaching, it is not a valid source. Since other services may
                        // return partial objects, we need to exclude them manually.
                        if (selectedItem.Model is Element &&
                            !((Element)selectedItem.Model).IsDetachedOrDetaching())
                        {
                           IContextHelpInfoService contextHelpInfoService = selectedItem.QueryService<IContextHelpInfoService>().FirstOrDefault();
                           if (contextHelpInfoService != null)
                           {
                              // One help id is added per qualifying item, so duplicates are kept
                              // and the order follows SelectedItems.
                              choices.Add(contextHelpInfoService.GetHelpId());
                           }
                        }
                     }
                  }
                  else
                  {
                     ChoiceCommandParameter choiceCommandParameter = baseCommandParameter.QueryService<ChoiceCommandParameter>().FirstOrDefault();
                     if (choiceCommandParameter != null && choiceCommandParameter.SelectedChoice != null)
                     {
                        choices.Add(choiceCommandParameter.SelectedChoice.ToString());
                     }
                  }
                  // Get commands for which whole usage data is required to be sent
                  IUsageDataObject usageDataObject = baseCommandParameter.QueryService<IUsageDataObject>().FirstOrDefault();
                  if (usageDataObject != null)
                  {
                     // A usage data object replaces any label chosen above, because it is checked
                     // last.
                     commandLabel = usageDataObject.UsageData;
                  }
               }
               // The command is identified by UniqueId when present, otherwise by LabelTitle;
               // every other argument defaults to an empty string or an empty collection when not
               // filled in above.
               CoreEventSource.Log.RecordCommandAction(
                  string.IsNullOrEmpty(command.UniqueId) ? command.LabelTitle : command.UniqueId,
                  commandParameterValue,
                  commandParameterString,
                  source,
                  choices,
                  commandLabel);
            }
         }
      }

      /// <summary>
      /// Method to check if the command is the rename command of solutions, project and documents.
      /// This command can be invoked by context menu and pane cmd --> NI.ProjectExplorerCommands:RenameItem
      /// </summary>
      /// <param name="command">Command for which check has to be made.</param>
      /// <returns>Returns boolean value indicating whether the command has the unique id NI.ProjectExplorerCommands:RenameItem.</returns>
      private static bool IsRenameCommand(ICommandEx command)
      {
         return command != null && !string.IsNullOrEmpty(command.UniqueId) && command.UniqueId == ProjectExplorerCommands.RenameItemCommand.UniqueId;
      }

      /// <summary>
      /// Method to check if the command is of ProjectExplorer commands.
      /// ProjectExplorer ribbon commands, keyboard commands and the context menu commands various and have a custom implementation.
      /// </summary>
      /// <param name="command">Command for which check has to be made.</param>
      /// <returns>Returns boolean value indicating whether the command has unique id starting with NI.ProjectExplorerCommands or 
      /// command instance is Of Type NationalInstruments.ProjectExplorer.ProjectItemAddNewCommand</returns>
      private static bool IsProjectExplorerCommand(ICommandEx command)
      {
         // && binds tighter than ||, so a ProjectItemAddNewCommand matches even with an empty
         // UniqueId.
         return command != null && !string.IsNullOrEmpty(command.UniqueId) && command.UniqueId.Contains(ProjectExplorerCommandsToken) ||
            command is ProjectItemAddNewCommand;
      }

      /// <summary>
      /// Method to check if the command is of LabView commands.
      /// For LabView commands the label title gets posted in the wiki. 
      /// </summary>
      /// <param name="command">Command for which check has to be made.</param>
      /// <returns>Returns boolean value indicating whether the command has unique id starting with NI.LabView.Data</returns>
      private static bool IsLabViewDataCommand(ICommandEx command)
      {
         return command != null && !string.IsNullOrEmpty(command.UniqueId) && command.UniqueId.Contains(LabViewDataCommandToken);
      }

      /// <summary>
      /// Method to check if the command label title is "_Capture Data"
      /// This method is required as there is no unique check to get the DAQmx commands.
      /// </summary>
      /// <param name="command">Command for which check has to be made.</param>
      /// <returns>Returns boolean value indicating whether the Label title starts with _Capture Data</returns>
      private static bool IsCaptureDataLabelTitleCommand(ICommandEx command)
      {
         // An exact, case-sensitive comparison, so a label that only starts with "_Capture Data"
         // does not match.
         return command != null && !string.IsNullOrEmpty(command.LabelTitle) && command.LabelTitle == CaptureDataLabelTitleToken;
      }

      /// <summary>
      /// Method to check if the command is of Document Level toolbar.
      /// These commands are executed from the Document and Editor menu.
      /// </summary>
      /// <param name="command">Command for which check has to be made.</param>
      /// <returns>Returns boolean value indicating whether the command has unique id foll to either of DocumentToolbarSourceToken,NI.ShellCommands,
      /// or whether the command contains NI.SourceModel.Designer, NI.VICommands, NI.IconEditorCommands, NI.SplitViewCommands, NI.GuidelinePanelCommands</returns>
      private static bool IsDocumentToolbarCommand(ICommandEx command)
      {
         // Matching is by substring anywhere in UniqueId, not only by prefix.
         return command != null && !string.IsNullOrEmpty(command.UniqueId) &&
            (command.UniqueId.Contains(DocumentCommands) ||
             command.UniqueId.Contains(ShellCommands) ||
             command.UniqueId.Contains(IconEditorCommands) ||
             command.UniqueId.Contains(SplitViewCommands) ||
             command.UniqueId.Contains(GuidelinePanelCommands) ||
             command.UniqueId.Contains(SubVICommand) ||
             command.UniqueId.Contains(SourceModelDesigner) ||
             command.UniqueId.Contains(WiringCommandsRemoveBrokenWires));
      }

      /// <summary>
      /// Method to check if the command is of TypePickerViewModel.
      /// Commands to the typepicker are handled in a separate usagedatapushcommand implementation and require individual handling here.
      /// </summary>
      /// <param name="command">Command for which check has to be made.</param>
      /// <returns>Returns boolean value indicating whether the command has unique id foll. to TypePickerViewModelCommand</returns>
      private static bool IsTypePickerViewModelCommand(ICommandEx command)
      {
         return command != null && !string.IsNullOrEmpty(command.UniqueId) && command.UniqueId.Contains(TypePickerViewModel);
      }

      /// <summary>
      /// Method to check if the command is of type Control ribbon commands.
      /// For these commands the source is retrieved from the Base command
      /// </summary>
      /// <param name="command">Command for which check has to be made.</param>
      /// <returns>Returns boolean value indicating whether the command has unique id foll to NI.ControlRibbonCommands</returns>
      private static bool IsControlRibbonCommands(ICommandEx command)
      {
         return command != null && !string.IsNullOrEmpty(command.UniqueId) && command.UniqueId.Contains(ControlRibbonCommands);
      }

      /// <summary>
      /// Method to check if the command is of Type SizeEditorViewModel.
      /// For these commands the source is retrieved from the individual property editors
      /// </summary>
      /// <param name="command">Command for which check has to be made.</param>
      /// <returns>Returns boolean value indicating whether the command has unique id foll to NI.SizeEditorViewModelCommand</returns>
      private static bool IsSizeEditorViewModel(ICommandEx command)
      {
         // Matches any UniqueId that contains "SizeEditorViewModel".
         return command != null && !string.IsNullOrEmpty(command.UniqueId) && command.UniqueId.Contains(SizeEditorViewModelCommand);
      }
   }
}
