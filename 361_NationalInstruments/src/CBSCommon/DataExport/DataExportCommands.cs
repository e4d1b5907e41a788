/*
 * Defines shell commands that connect the data export settings UI to DataExportSettingsViewModel.
 * OpenPreferencesCommand opens the options dialog on DataExportPreferencesPage. Each relay command
 * has two handlers. The execute handler copies the control's value into the view model. The
 * can-execute handler does the reverse: it pushes the view model's current value into the control,
 * then reports whether the command is available. So the can-execute handlers both answer
 * availability and refresh what the control shows.
 */
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.ConfigurationUI.Resources;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.CBSCommon.DataExport
{
    /// <summary>
    /// Commands related to data export.
    /// </summary>
    public static class DataExportCommands
    {
        #region Data Export Settings Commands

        /// <summary>
        /// Command for open preferences
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1807:AvoidUnnecessaryStringCreation", MessageId = "DataExportPreferencesPage.ResourceId",
            Justification = "Warning is result of using the FriendsWithAttribute with an overloaded constructor, not the resource id.")]
        public static readonly ICommandEx OpenPreferencesCommand = new ShellCommandInstance(ShellCommands.Options, typeof(DataExportPreferencesPage));

        /// <summary>
        /// Command for the csv file path.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string",
            Justification = "The command value is a string. This is also consistent with other settings.")]
        internal readonly static ICommandEx CsvFilePathCommand
            = new ShellRelayCommand(
                OnExecuteCsvFilePath,
                CanExecuteCsvFilePath)
            {
                UniqueId = "NI.CBSCommon.DataExport.CsvFilePathCommand",
                LabelTitle = LocalizedStrings.DataExportSetting_CsvFilePath
            };

        /// <summary>
        /// Writes the text entered in the path selector into the view model. It does nothing unless
        /// the parameter carries the view model and the visual is a ShellPathSelector.
        /// </summary>
        private static void OnExecuteCsvFilePath(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter.Parameter is DataExportSettingsViewModel viewModel && parameter.AssociatedVisual is ShellPathSelector ctrl)
            {
                viewModel.CsvFilePath = TextCommandParameter.GetText(parameter);
            }
        }

        /// <summary>
        /// Besides answering availability, this syncs the selector: it starts browsing in the
        /// current path and shows that path as text. It returns false whenever the parameter or
        /// visual is of another type.
        /// </summary>
        private static bool CanExecuteCsvFilePath(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter.Parameter is DataExportSettingsViewModel viewModel
                && parameter.AssociatedVisual is ShellPathSelector ctrl)
            {
                ctrl.InitialDirectory = viewModel.CsvFilePath;
                TextCommandParameter.SetText(parameter, viewModel.CsvFilePath);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Command for the csv file data rate.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string",
            Justification = "The command value is a string. This is also consistent with other settings.")]
        internal readonly static ICommandEx CsvFileDataRateCommand
            = new ShellRelayCommand(
                OnExecuteCsvFileDataRate,
                CanExecuteCsvFileDataRate)
            {
                UniqueId = "NI.CBSCommon.DataExport.CsvFileDataRateCommand",
                LabelTitle = LocalizedStrings.DataExportSetting_CsvFileDataRate,
            };

        /// <summary>
        /// Unlike the path handlers, this casts directly. A parameter, visual or value of another
        /// type throws InvalidCastException, and the boxed Value must be a double to unbox.
        /// </summary>
        private static void OnExecuteCsvFileDataRate(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ((DataExportSettingsViewModel)parameter.Parameter).CsvDataFileRate = (double)((ValueCommandParameter)parameter).Value;
        }

        /// <summary>
        /// Seeds the numeric box with the stored rate and labels it with the hertz abbreviation. It
        /// always returns true.
        /// </summary>
        private static bool CanExecuteCsvFileDataRate(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var viewModel = (DataExportSettingsViewModel)parameter.Parameter;
            ((ValueCommandParameter)parameter).Value = viewModel.CsvDataFileRate;
            NumericUnitDescription.SetAnnotation(((ShellNumericTextBox)parameter.AssociatedVisual),
                MeasurementValueFormatter.UnitsExtensions.ToAbbreviation(MeasurementValueFormatter.Unit.Hertz));
            return true;
        }

        #endregion Data Export Settings Commands
    }
}
