/*
 * View model for the dialog that exports a single data file to CSV. The constructor seeds the rate
 * from the persisted DataExportSettingsManager and derives a default CSV path next to the source
 * file. CreateCommandContent lays out labels, a save-file path selector, a bounded numeric rate
 * box and a hint in a 3-by-2 grid, and the path and rate commands are bound to this object.
 * ConfigurationCommitting stores the rate back into the manager and passes file, path and rate to
 * ICsvExportService. CsvFilePath and CsvDataFileRate carry the user's choices from construction to
 * commit.
 */
using NationalInstruments.Composition;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.CBSCommon.Controls.Factories;
using NationalInstruments.ConfigurationUI.Resources;
using NationalInstruments.CBSCommon.Services;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.CBSCommon.DataExport
{
    /// <summary>
    /// View model to represent data export settings.
    /// </summary>
    public class DataExportSettingsViewModel : ViewModelBase, IProvideCommandContent, IChainedService, IWeightedService
    {
        private readonly List<String> _exportItems;
        private readonly ICompositionHost _host;
        private readonly DataExportSettingsManager _manager;
        /// <summary>
        /// One shared command instance fills the command slot of every static-text label, which
        /// binds to no real action.
        /// </summary>
        private static readonly ICommandEx _labelDummyCommand = new ShellRelayCommand { UniqueId = "NI.CBSCommon.DataExport.LabelDummyCommand" };

        /// <summary>
        /// Initializes a new instance of the <see cref="DataExportSettingsViewModel"/> class.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="items">The items.</param>
        /// <param name="manager">The manager.</param>
        public DataExportSettingsViewModel(ICompositionHost host, List<string> items, DataExportSettingsManager manager)
        {
            _host = host;
            _exportItems = items;
            _manager = manager;
            // The rate box starts at the last saved rate, or at the manager's default of 100 if
            // none was saved.
            CsvDataFileRate = _manager.SampleRate;

            // Exactly one item is expected, and every later step reads only items[0].
            Log.AssertAreEqual(4049334822, 1, items.Count, "Export logic with settings dialog does not support multi-select.");
            // With an empty suffix, "C:\data\run.tdms" becomes "C:\data\run.csv".
            CsvFilePath = DataFileHelpers.ToCsvFilePath(items[0], string.Empty);
        }

        internal String CsvFilePath { get; set; }

        internal Double CsvDataFileRate { get; set; }

        /// <summary>
        /// Gets called by Configuration pane to apply selected setting
        /// </summary>
        public void ConfigurationCommitting()
        {
            // The rate is saved before the export starts, so it persists even if the export call
            // throws.
            _manager.SampleRate = CsvDataFileRate;
            // The service takes parallel arrays of source files and target paths, so a single
            // export uses one-element arrays.
            _host.GetSharedExportedValue<ICsvExportService>().ExportFiles(new[] { _exportItems[0] }, new[] { CsvFilePath }, CsvDataFileRate);
            // The usage count is recorded only after ExportFiles returns without throwing.
            CoreEventSource.Log.RecordUsageCount("FLEXLOGGER_DATAEXPORT_CSV_MANUALLY");
        }

        /// <summary>
        /// Get the visual weight.
        /// </summary>
        /// <typeparam name="T">Type of options of the collection.</typeparam>
        /// <returns>The adjust weight.</returns>
        public double GetWeight<T>()
        {
            // Gives the same weight of 1.0 for every T.
            return 1.0;
        }

        /// <summary>
        /// Gets a value indicating whether this command has been handled.
        /// </summary>
        /// <returns>true if the command has been handled otherwise false.</returns>
        public bool GetHandled<T>()
        {
            // Reports every command as not handled, for any T.
            return false;
        }

        /// <summary>
        /// Populates the given command to content manager.
        /// </summary>
        /// <param name="context">The context.</param>
        public void CreateCommandContent(ICommandPresentationContext context)
        {
            // The outer scope comes from the same helper whose GetDataExportControlContent the
            // settings control later reads. Disposing the scopes closes the group and the content
            // block.
            using (DataExportCommandContentHelper.AddDataExportControlContent(context))
            {
                // The five cell definitions are filled in the order of the five Add calls below:
                // path label, path selector, rate label, rate box, and a hint spanning both
                // columns of row 2. Column 0 sizes to its labels and column 1 takes the remaining
                // width.
                using (context.AddGroup(new ShellRelayCommand { UniqueId = "ExportCsvContent.Grid" },
                    new GridLayoutFactory()
                    {
                        NumberOfColumns = 2,
                        NumberOfRows = 3,
                        MarginForChildren = new SMThickness(8),
                        ChildrenDefinition = new[]
                        {
                                        new GridLayoutFactoryChild(0, 0),
                                        new GridLayoutFactoryChild(0, 1),
                                        new GridLayoutFactoryChild(1, 0),
                                        new GridLayoutFactoryChild(1, 1),
                                        new GridLayoutFactoryChild(2, 0, 1, 2)
                        },
                        ColumnDefinitions = new[]
                        {
                                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) },
                                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                        },
                        RowDefinitions = new[]
                        {
                                        new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                                        new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                                        new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) }
                        }
                    }))
                {
                    // The label text comes from the command's LabelTitle. CreateLabel is false on
                    // the neighbouring editors because this static text already serves as their
                    // label.
                    context.Add(_labelDummyCommand,
                    new StaticTextFactory
                    {
                        Text = DataExportCommands.CsvFilePathCommand.LabelTitle,
                        CreateLabel = false
                    });
                    // Typing and clearing are disabled, so the path changes only through the save
                    // dialog, which filters for .csv files.
                    context.Add(new ShellCommandInstance(DataExportCommands.CsvFilePathCommand, this),
                        new ErrorVisualFactory(new PathSelectorFactory()
                        {
                            ShowClearSelectionButton = false,
                            CreateLabel = false,
                            Filters = new FileDialogFilter("CSV Files", new[] { "csv" }).ToEnumerable(),
                            BrowseOption = BrowseOption.SaveFiles,
                            AllowTextBoxEditing = false
                        }, false));

                    context.Add(_labelDummyCommand,
                    new StaticTextFactory
                    {
                        Text = DataExportCommands.CsvFileDataRateCommand.LabelTitle,
                        CreateLabel = false
                    });
                    // Input is limited to MinSampleRate through MaxSampleRate, that is 0.005 to
                    // 1000.
                    context.Add(new ShellCommandInstance(DataExportCommands.CsvFileDataRateCommand, this),
                        new ErrorVisualFactory(new NumericTextBoxFactory(SolvaNia.Double, new Range<Double>
                            (
                                DataExportSettingsManager.MinSampleRate,
                                DataExportSettingsManager.MaxSampleRate)
                        )
                        {
                            ShowButtons = false,
                            Width = 100 // picking a value to set in the textbox so it is left aligned.
                        }, false)
                        {
                            // These settings sit on the error wrapper, which centres the box
                            // vertically and aligns it left in its cell.
                            LabelOrientation = Orientation.Horizontal,
                            IsForConfigurationPane = false,
                            CreateLabel = false,
                            VerticalAlignmentWrapped = VerticalAlignment.Center,
                            HorizontalAlignmentWrapped = HorizontalAlignment.Left
                        });
                    // The hint fills the auto-height last row and wraps rather than being trimmed.
                    context.Add(_labelDummyCommand,
                    new StaticTextFactory()
                    {
                        Text = LocalizedStrings.DataExportSetting_WhereToChangePreferencesHint,
                        TextAlignment = TextAlignment.Left,
                        TextTrimming = TextTrimming.None,
                        TextWrapping = TextWrapping.Wrap,
                        CreateLabel = false
                    });
                }
            }
        }

        /// <summary>
        /// The full type name serves as the editing context.
        /// </summary>
        public string EditingContext { get { return GetType().FullName; } }
    }
}
