using System;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.CBSCommon;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.CBSCommon.DataExport;
using NationalInstruments.CBSCommon.DataFilesPane.Model.Internal;
using NationalInstruments.CBSCommon.DataFilesPane.ViewModel;
using NationalInstruments.CBSCommon.Services;
using NationalInstruments.Composition;
using NationalInstruments.ConfigurationUI.DataFilesPane.Resources;
using ConfigurationUIStrings = NationalInstruments.ConfigurationUI.Resources.LocalizedStrings;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.CBSCommon.DataFilesPane.Commands
{
   /// <summary>
   /// Contains the commands related to the DataFilesPane.
   /// </summary>
   internal static class DataFilesPaneCommands

   {
      #region Keyword Relay Commands

      /// <summary>
      /// Sort the list of <see cref="DataFilesPaneListViewItemViewModel"/>.
      /// </summary>
      internal static readonly ICommandEx SortFilesCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
      {
         UniqueId = $"{CBSCommonHelper.CommandNameSpace}DataFilesPaneCommands:{nameof(SortFilesCommand)}",
         SmallImageSource = new PlatformImage((ImageSource)ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "ProjectExplorer/Images/Sort_16x16.png")),
         LabelTitle = LocalizedStrings.Sort,
         Weight = 6,
      };

      /// <summary>
      /// Sort files with 'Ascending Order by Name' strategy.
      /// </summary>
      internal static readonly ICommandEx SortAscendingByNameCommand = new ShellRelayCommand(OnSortFiles, CanSortFiles)
      {
         UniqueId = $"{CBSCommonHelper.CommandNameSpace}DataFilesPaneCommands:{nameof(SortAscendingByNameCommand)}",
         LabelTitle = LocalizedStrings.SortAscendingByName,
      };

      /// <summary>
      /// Sort files with 'Descending Order by Name' strategy.
      /// </summary>
      internal static readonly ICommandEx SortDescendingByNameCommand = new ShellRelayCommand(OnSortFiles, CanSortFiles)
      {
         UniqueId = $"{CBSCommonHelper.CommandNameSpace}DataFilesPaneCommands:{nameof(SortDescendingByNameCommand)}",
         LabelTitle = LocalizedStrings.SortDescendingByName, 
      };

      /// <summary>
      /// Sort files with 'Ascending Order by Date' strategy, which based on the file last modified time property.
      /// </summary>
      internal static readonly ICommandEx SortAscendingByDateCommand = new ShellRelayCommand(OnSortFiles, CanSortFiles)
      {
         UniqueId = $"{CBSCommonHelper.CommandNameSpace}DataFilesPaneCommands:{nameof(SortAscendingByDateCommand)}",
         LabelTitle = LocalizedStrings.SortAscendingByDate,
      };

      /// <summary>
      /// Sort files with 'Decending Order by Date' strategy, which based on the file last modified time property.
      /// </summary>
      internal static readonly ICommandEx SortDescendingByDateCommand = new ShellRelayCommand(OnSortFiles, CanSortFiles)
      {
         UniqueId = $"{CBSCommonHelper.CommandNameSpace}DataFilesPaneCommands:{nameof(SortDescendingByDateCommand)}",
         LabelTitle = LocalizedStrings.SortDescendingByDate,
      };

      /// <summary>
      /// Sort files with 'Ascending Order by Extension' strategy.
      /// </summary>
      internal static readonly ICommandEx SortAscendingByExtensionCommand = new ShellRelayCommand(OnSortFiles, CanSortFiles)
      {
         UniqueId = $"{CBSCommonHelper.CommandNameSpace}DataFilesPaneCommands:{nameof(SortAscendingByExtensionCommand)}",
         LabelTitle = LocalizedStrings.SortAscendingByExtension,
      };

      /// <summary>
      /// Sort files with 'Decending Order by Extension' strategy.
      /// </summary>
      internal static readonly ICommandEx SortDescendingByExtensionCommand = new ShellRelayCommand(OnSortFiles, CanSortFiles)
      {
         UniqueId = $"{CBSCommonHelper.CommandNameSpace}DataFilesPaneCommands:{nameof(SortDescendingByExtensionCommand)}",
         LabelTitle = LocalizedStrings.SortDescendingByExtension,
      };

      /// <summary>
      /// Delete the selected files.
      /// </summary>
      internal static readonly ICommandEx DeleteFileCommand = new ShellRelayCommand(OnDeleteFile, CanDeleteFile)
      {
         UniqueId = $"{CBSCommonHelper.CommandNameSpace}DataFilesPaneCommands:{nameof(DeleteFileCommand)}",
         LabelTitle = LocalizedStrings.DeleteFile,
      };

      /// <summary>
      /// Remove the selected files from project.
      /// </summary>
      internal static readonly ICommandEx RemoveFileFromProjectCommand = new ShellRelayCommand(OnRemoveFileFromProject, CanRemoveFileFromProject)
      {
         UniqueId = $"{CBSCommonHelper.CommandNameSpace}DataFilesPaneCommands:{nameof(RemoveFileFromProjectCommand)}",
         LabelTitle = LocalizedStrings.RemoveFileFromProject 
      };

      /// <summary>
      /// Rename file.
      /// </summary>
      internal static readonly ICommandEx InitiateRenameFileCommand = new ShellRelayCommand(OnInitiateRenameFile, CanInitiateRenameFile)
      {
         UniqueId = $"{CBSCommonHelper.CommandNameSpace}DataFilesPaneCommands:RenameFileCommand",
         LabelTitle = LocalizedStrings.RenameFile,
         LargeImageSource = (ImageSource)ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "ProjectExplorer/Images/Rename_32x32.png"),
         SmallImageSource = (ImageSource)ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "ProjectExplorer/Images/Rename_16x16.png"),
         UIType = CommandParameterKnownTypes.Button,
      };

      /// <summary>
      /// Show the selected files in file explorer.
      /// </summary>
      internal static readonly ICommandEx ShowInFileExplorerCommand = new ShellRelayCommand(OnShowInFileExplorer, CanShowInFileExplorer)
      {
         UniqueId = $"{CBSCommonHelper.CommandNameSpace}DataFilesPaneCommands:{nameof(ShowInFileExplorerCommand)}",
         LabelTitle = LocalizedStrings.ShowInFileExplorer,
         LargeImageSource =
            (ImageSource)ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "ProjectExplorer/Images/FindInFileExplorer_32x32.png"),
         SmallImageSource =
            (ImageSource)ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "ProjectExplorer/Images/FindInFileExplorer_16x16.png"),
         UIType = CommandParameterKnownTypes.Button,
      };

      /// <summary>
      /// Open the selected files in file viewer.
      /// </summary>
      internal static readonly ICommandEx OpenInFileViewerCommand = new ShellRelayCommand(OnOpenInFileViewer, CanOpenInFileViewer)
      {
         UniqueId = $"{CBSCommonHelper.CommandNameSpace}DataFilesPaneCommands:{nameof(OpenInFileViewerCommand)}",
         LabelTitle = LocalizedStrings.OpenInFileViewer,
         UIType = CommandParameterKnownTypes.Button,
      };

      /// <summary>
      /// Export the selected file.
      /// </summary>
      internal static readonly ICommandEx ExportCommand = new ShellRelayCommand(OnExport, CanExport)
      {
         UniqueId = $"{CBSCommonHelper.CommandNameSpace}DataFilesPaneCommands:{nameof(ExportCommand)}",
         LabelTitle = LocalizedStrings.Export,
      };

      /// <summary>
      /// Cancel the export of the csv file.
      /// </summary>
      internal static readonly ICommandEx CancelExportCommand = new ShellRelayCommand(OnCancelExport, CanCancelExport)
      {
         UniqueId = $"{CBSCommonHelper.CommandNameSpace}DataFilesPaneCommands:{nameof(CancelExportCommand)}",
         LabelTitle = LocalizedStrings.CancelExport,
      };
      #endregion

      #region ForSortFiles

      /// <summary>
      /// Determines whether the files within the DataFilesPane can sort.
      /// </summary>
      /// <param name="parameter"></param>
      /// <param name="host"></param>
      /// <param name="site"></param>
      /// <returns>True if the files within the DataFilesPane can sort; otherwise false.</returns>
      private static bool CanSortFiles(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
      {
         // The "as" casts make this null for any parameter that is not the wrapped shape, so
         // control falls through to the array form below.
         var viewModel = ((parameter.Parameter as ItemsEnumerableCommandParameter)?.Parameter as DataFilesPaneViewModel);
         // The parameter arrives in one of two shapes: an ItemsEnumerableCommandParameter wrapping
         // the pane view model, or an object array whose second element is the view model. If
         // neither shape matches, the array cast throws InvalidCastException rather than returning
         // false.
         return viewModel != null ? viewModel.CanSortFiles() : ((object[])parameter.Parameter)[1] is DataFilesPaneViewModel pane && pane.CanSortFiles();
      }

      /// <summary>
      /// Handler for sort files command.
      /// </summary>
      /// <param name="parameter"></param>
      /// <param name="host"></param>
      /// <param name="site"></param>
      private static void OnSortFiles(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
      {
         // Unlike CanSortFiles, this handler accepts only the array shape, with the sort key
         // string at index 0 and the pane view model at index 1. A command invoked with the
         // wrapped ItemsEnumerableCommandParameter shape would fail here on the cast.
         var parameters = (object[])parameter.Parameter;
         ((DataFilesPaneViewModel)parameters[1]).SortFiles((string)parameters[0]);
      }
      #endregion

      #region ForDeleteFile

      /// <summary>
      /// Determines whether the selected files can delete.
      /// </summary>
      /// <param name="parameter">The parameter.</param>
      /// <param name="host">The host.</param>
      /// <param name="site">The site.</param>
      /// <returns>True if the selected files can delete; otherwise false.</returns>
      private static bool CanDeleteFile(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
      {
         // The parameter must be the pane view model itself; any other type throws on the cast
         // instead of disabling the command.
         var viewModel = (DataFilesPaneViewModel)parameter.Parameter;
         return viewModel.CanDeleteSelectedFiles();
      }

      /// <summary>
      /// Handler for delete file command.
      /// </summary>
      /// <param name="parameter">The parameter.</param>
      /// <param name="host">The host.</param>
      /// <param name="site">The site.</param>
      private static void OnDeleteFile(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
      {
         var viewModel = (DataFilesPaneViewModel)parameter.Parameter;
         // Exactly one selected item picks the singular wording; zero or several pick the plural
         // text.
         var message = viewModel.SelectedItems.Count() == 1 ? LocalizedStrings.DeletingSingleFileBody : LocalizedStrings.DeletingManyFilesBody;
         // Deletion happens only after an explicit Yes; closing or answering No leaves the files
         // untouched.
         if (NIMessageBox.Show(message, LocalizedStrings.DeletingFileHeader, NIMessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
         {
            viewModel.DeleteSelectedFiles();
         }
      }
      #endregion

      #region ForRemoveFileFromProject

      /// <summary>
      /// Determines whether the selected files' items from the Project can remove.
      /// </summary>
      /// <param name="parameter">The parameter.</param>
      /// <param name="host">The host.</param>
      /// <param name="site">The site.</param>
      /// <returns>True if the selected files' items from the Project can remove; otherwise false.</returns>
      private static bool CanRemoveFileFromProject(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
      {
         // Same parameter rule as delete: the pane view model is passed directly.
         var viewModel = (DataFilesPaneViewModel)parameter.Parameter;
         return viewModel.CanRemoveSelectedFilesFromProject();
      }

      /// <summary>
      /// Handler for remove file from project command.
      /// </summary>
      /// <param name="parameter">The parameter.</param>
      /// <param name="host">The host.</param>
      /// <param name="site">The site.</param>
      private static void OnRemoveFileFromProject(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
      {
         var viewModel = (DataFilesPaneViewModel)parameter.Parameter;
         // Singular wording only when exactly one item is selected, otherwise the plural message
         // is shown.
         var message = viewModel.SelectedItems.Count() == 1
                          ? LocalizedStrings.DeletingSingleFileFromProjectBody
                          : LocalizedStrings.DeletingManyFilesFromProjectBody;
         // Removal from the project runs only on a Yes answer.
         if (NIMessageBox.Show(message, LocalizedStrings.DeletingFileFromProjectHeader, NIMessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
         {
            viewModel.RemoveSelectedFilesFromProject();
         }
      }
      #endregion

      #region ForRenameFile

      /// <summary>
      /// Determines whether the selected file can rename.
      /// </summary>
      /// <param name="parameter">The parameter.</param>
      /// <param name="host">The host.</param>
      /// <param name="site">The site.</param>
      /// <returns>True if the selected file can rename; otherwise false.</returns>
      private static bool CanInitiateRenameFile(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
      {
         // Rename and show-in-explorer receive a single list item view model, not the pane,
         // because they act on one file.
         var viewModel = (DataFilesPaneListViewItemViewModel)parameter.Parameter;
         // Rename needs a single valid selection, a file that is not locked, and an Idle status,
         // so files being recorded or exported cannot be renamed.
         return IsSingleFileSelectedAndValid(viewModel) &&
                !viewModel.IsFileLocked && viewModel.Status == DataFilesPaneFileItemStatus.Idle;
      }

      /// <summary>
      /// Handler for get into editing state command.
      /// </summary>
      /// <param name="parameter">The parameter.</param>
      /// <param name="host">The host.</param>
      /// <param name="site">The site.</param>
      private static void OnInitiateRenameFile(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
      {
         // This only puts the item into its editing state; the actual rename happens later through
         // the item.
         var viewModel = (DataFilesPaneListViewItemViewModel)parameter.Parameter;
         viewModel.InitiateRenameFile();
      }
      #endregion

      #region ForShowInFileExplorer

      /// <summary>
      /// Determines whether the selected file can show.
      /// </summary>
      /// <param name="parameter">The parameter.</param>
      /// <param name="host">The host.</param>
      /// <param name="site">The site.</param>
      /// <returns>True if the selected file can show; otherwise false.</returns>
      private static bool CanShowInFileExplorer(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
      {
         // Only a single valid selected item can be shown; lock state and status do not matter
         // here.
         var viewModel = (DataFilesPaneListViewItemViewModel)parameter.Parameter;
         return IsSingleFileSelectedAndValid(viewModel);
      }

      /// <summary>
      /// Handler for show file in file explorer command.
      /// </summary>
      /// <param name="parameter">The parameter.</param>
      /// <param name="host">The host.</param>
      /// <param name="site">The site.</param>
      private static void OnShowInFileExplorer(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
      {
         var viewModel = (DataFilesPaneListViewItemViewModel)parameter.Parameter;
         viewModel.ShowInFileExplorer();
      }
      #endregion

      #region ForOpenInFileViewerPane

      /// <summary>
      /// Determines whether the selected files can open in file viewer.
      /// </summary>
      /// <param name="parameter">The parameter.</param>
      /// <param name="host">The host.</param>
      /// <param name="site">The site.</param>
      /// <returns>True if the selected files can open in file viewer; otherwise false.</returns>
      private static bool CanOpenInFileViewer(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
      {
         // With an empty selection, Any returns false, so this returns true and the command stays
         // enabled with nothing to open.
         var viewModel = (DataFilesPaneViewModel)parameter.Parameter;
         // Every selected item must be valid and openable; one bad item disables the whole
         // command.
         return !viewModel.SelectedItems.Any(item => !item.IsValid || !item.CanOpen);
      }

      /// <summary>
      /// Handler for open file to third party software command.
      /// </summary>
      /// <param name="parameter">The parameter.</param>
      /// <param name="host">The host.</param>
      /// <param name="site">The site.</param>
      private static void OnOpenInFileViewer(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
      {
         var viewModel = (DataFilesPaneViewModel)parameter.Parameter;
         viewModel.OpenSelectedFilesInFileViewer();
      }
      #endregion

      #region ForExport

      /// <summary>
      /// Determines whether this tdms file can export.
      /// </summary>
      /// <param name="parameter">The parameter.</param>
      /// <param name="host">The host.</param>
      /// <param name="site">The site.</param>
      /// <returns>True if this tdms file can export; otherwise false.</returns>
      private static bool CanExport(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
      {
         // Export works from the pane selection, but it accepts exactly one item.
         var viewModel = (DataFilesPaneViewModel)parameter.Parameter;
         var items = viewModel.SelectedItems;
         // A null selection or any count other than one disables export.
         if (items == null || items.Count() != 1)
         {
            return false;
         }

         var item = items.First();
         // Only a valid TDMS file that is not currently recording can be exported; for example, a
         // CSV item or a file still being written returns false.
         return item.IsValid && item.Item is TdmsFileItem && item.Item.Status != DataFilesPaneFileItemStatus.Recording;
      }

      /// <summary>
      /// Handler for export tdms file to csv command.
      /// </summary>
      /// <param name="parameter">The parameter.</param>
      /// <param name="host">The host.</param>
      /// <param name="site">The site.</param>
      private static void OnExport(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
      {
         var viewModel = (DataFilesPaneViewModel)parameter.Parameter;
         // CanExport limits this list to one name, but the settings view model takes a list.
         var fileNames = viewModel.SelectedItems.Select(item => item.Item.FullFileName).ToList();
         // The export settings are read from the active project, so an active project must exist
         // when this runs.
         var dataExportSettingManager =
            DataExportSettingsManager.GetDataExportSettingManager(host.GetSharedExportedValue<IDocumentManager>().ActiveProject.EnvoyManagerSettings);
         var dataExportSettingViewModel = new DataExportSettingsViewModel(host, fileNames, dataExportSettingManager);
         var context = site.CommandContentManager.GetContext(dataExportSettingViewModel);
         var dataExportConfiguration = new DataExportSettingsControl(site, dataExportSettingViewModel);
         // The last argument always returns false for every pair of inputs it is given.
         var body = dataExportConfiguration.PopulateConfigurationTemplate(context, false, (a, b) => false);
         // The settings are applied only through the commit callback; the cancel callback does
         // nothing, so dismissing the dialog leaves no changes.
         ConfigurationDialogExtensions.ConfigurationDialogManager(host)
                                      .ShowConfigurationWindow(
                                         ConfigurationDialogMode.TwoButtonDelayed,
                                         body,
                                         ConfigurationUIStrings.DataExportDialogTitle,
                                         null,
                                         () => { dataExportSettingViewModel.ConfigurationCommitting(); },
                                         () => { },
                                         (p, h, s) => true);
      }
      #endregion

      #region ForCancelExport

      /// <summary>
      /// Determines whether <see cref="CsvFileItem"/> can cancel export.
      /// </summary>
      /// <param name="parameter">The parameter.</param>
      /// <param name="host">The host.</param>
      /// <param name="site">The site.</param>
      /// <returns>True if <see cref="CsvFileItem"/> can cancel export; otherwise false.</returns>
      private static bool CanCancelExport(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
      {
         // All returns true on an empty selection, so the command is enabled even when nothing is
         // selected.
         var viewModel = (DataFilesPaneViewModel)parameter.Parameter;
         // Every selected item must be a CSV file whose status is Exporting; one item in any other
         // state disables the command.
         return viewModel.SelectedItems.All(item => item.Item is CsvFileItem && item.Status == DataFilesPaneFileItemStatus.Exporting);
      }

      /// <summary>
      /// Handle cancel export csv file.
      /// </summary>
      /// <param name="parameter">The parameter.</param>
      /// <param name="host">The host.</param>
      /// <param name="site">The site.</param>
      private static void OnCancelExport(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
      {
         // Cancellation goes to the shared CSV export service rather than to the selected items,
         // so the selection only gates whether the command is enabled.
         var exportService = host.GetSharedExportedValue<ICsvExportService>();
         exportService.CancelExport();
      }
      #endregion

      #region ForCommonUses

      /// <summary>
      /// Determines whether the specified view model is a single file selected and valid.
      /// </summary>
      /// <param name="viewModel">The view model.</param>
      /// <returns>True if the specified view model is a single file selected and valid; otherwise false.</returns>
      private static bool IsSingleFileSelectedAndValid(DataFilesPaneListViewItemViewModel viewModel)
      {
         // The selection count comes from the parent pane, so the item being valid is not enough
         // on its own; a multi-selection fails this check even when this item is fine.
         return viewModel.ParentViewModel.SelectedItems.Count() == 1 && viewModel.IsValid;
      }
      #endregion
   }
}
