/*
 * Options page with three combo boxes, for the CSV decimal symbol, list separator and date format.
 * InitializeControl fills each box and selects the index matching the current
 * DataExportPreferences value. CommitChanges casts each selected index back to its Supported* enum
 * and stores it. This round trip only works while the item order in each list matches the member
 * order of its enum.
 */
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.ConfigurationUI.Resources;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.CBSCommon.DataExport
{
    /// <summary>
    /// Data export user preference page.
    /// </summary>
    public class DataExportPreferencesPage : NationalInstruments.Shell.UserPreferencesPage
    {
        /// <summary>
        /// A single control instance is created with the page; the Visual property returns this
        /// same instance every time.
        /// </summary>
        private readonly DataExportPreferencesControl _visual = new DataExportPreferencesControl();

        /// <summary>
        /// Constructor
        /// </summary>
        [SuppressMessage(FxCop.RuleCategories.Maintainability, "CA1502:AvoidExcessiveComplexity", Justification = "Build error, causing the methods using string commands have high CA1502.")]
        public DataExportPreferencesPage()
        {
            InitializeControl();
        }

        /// <inheritdoc/>
        public override UserPreferencesChangeResults CommitChanges()
        {
            // The index is cast straight to the enum, so reordering the item lists in
            // InitializeControl changes which preference gets saved.
            DataExportPreferences.CsvExportDecimalSymbol = (SupportedCsvExportDecimalSymbol)_visual.DecimalSymbolSelectorComboBox.SelectedIndex;
            DataExportPreferences.CsvExportListSeparator = (SupportedCsvExportListSeparator)_visual.ListSeparatorSelectorComboBox.SelectedIndex;
            DataExportPreferences.CsvExportDateFormat = (SupportedCsvExportDateFormat)_visual.DateSelectorComboBox.SelectedIndex;
            return UserPreferencesChangeResults.None;
        }

        private void InitializeControl()
        {
            // Index 0 of every list is "use system default", matching the first member of each
            // enum.
            List<string> decimalSymbolSource = new List<string> { LocalizedStrings.UseSystemDefault, LocalizedStrings.DecimalSymbolComma, LocalizedStrings.DecimalSymbolPeriod };
            _visual.DecimalSymbolSelectorComboBox.ItemsSource = decimalSymbolSource;
            _visual.DecimalSymbolSelectorComboBox.SelectedIndex = (int)DataExportPreferences.CsvExportDecimalSymbol;
            List<string> listSeparatorSource = new List<string> { LocalizedStrings.UseSystemDefault, LocalizedStrings.ListSeparatorComma, LocalizedStrings.ListSeparatorSemicolon, LocalizedStrings.ListSeparatorTab };
            _visual.ListSeparatorSelectorComboBox.ItemsSource = listSeparatorSource;
            _visual.ListSeparatorSelectorComboBox.SelectedIndex = (int)DataExportPreferences.CsvExportListSeparator;
            // Each date entry joins localized part names with "/", for example month/day/year at
            // index 1 and day/month/year at index 2.
            List<string> dateFormatSource = new List<string>
                                            {
                                                LocalizedStrings.UseSystemDefault,
                                                LocalizedStrings.FormatStringMonth + "/" + LocalizedStrings.FormatStringDay + "/" + LocalizedStrings.FormatStringYear,
                                                LocalizedStrings.FormatStringDay + "/" + LocalizedStrings.FormatStringMonth + "/" + LocalizedStrings.FormatStringYear,
                                                LocalizedStrings.FormatStringYear + "/" + LocalizedStrings.FormatStringMonth + "/" + LocalizedStrings.FormatStringDay
                                            };
            _visual.DateSelectorComboBox.ItemsSource = dateFormatSource;
            _visual.DateSelectorComboBox.SelectedIndex = (int)DataExportPreferences.CsvExportDateFormat;
        }

        /// <inheritdoc/>
        public override void NotifyResetDefaults()
        {
            // Rebuilds the item lists and reselects the values DataExportPreferences holds at the
            // time of this call.
            InitializeControl();
        }

        /// <inheritdoc/>
        public override PlatformVisual Visual
        {
            get
            {
                return _visual;
            }
        }
    }
}
