/*
 * Picks WPF cell templates for the conversion-report table from resources in the XAML part of this
 * class. The message id, notes, and four text columns get local templates. Every other column, and
 * every header, falls back to the shell's provider. It also handles hyperlink clicks in message id
 * cells by opening the matching product help page.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Navigation;
using NationalInstruments.Conversion.Classic.ConversionWizard;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Conversion.ConversionReport.Resources;

namespace NationalInstruments.Restricted.Conversion.ConversionReport
{
    /// <summary>
    /// A custom Data Table cell template provider.
    /// </summary>
    /// @userGuide
    public partial class ConversionReportCellTemplateProvider : ISctCellTemplateProvider
    {
        /// <summary>
        /// Fallback for columns without a local template, and for all headers.
        /// </summary>
        private readonly ShellSctCellTemplateProvider _shellCellTemplateProvider = new ShellSctCellTemplateProvider();

        /// <summary>
        /// Initializes a new instance of the <see cref="ConversionReportCellTemplateProvider"/> class.
        /// </summary>
        public ConversionReportCellTemplateProvider()
        {
            // Loads the XAML resources that GetCellTemplate looks up by key.
            InitializeComponent();
        }

        /// <summary>
        /// The hyperlink's Tag carries the message id. A known id maps to its help path and any
        /// other id to GeneralLink, giving base URL plus path plus a trailing slash. Handled is set
        /// so no default navigation also runs.
        /// </summary>
        private void Hyperlink_OnRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            var hyperlink = (Hyperlink) sender;
            var helpUrl = (ConversionIdUrlResources.TryGetHelpUrlForConversionMessageId(hyperlink.Tag.ToString(), out var pathString))
                ? pathString : ConversionIdUrlResources.GeneralLink;
            var url = string.Format(CultureInfo.InvariantCulture, "{0}{1}/", ConversionWizardHelpers.GetBaseProductUrl(), helpUrl);
            LaunchProductWebRequestHelpers.LaunchProductWebRequest(hyperlink.GetHost(), url);
            e.Handled = true;
        }

        /// <inheritdoc cref="ISctCellTemplateProvider.GetCellTemplate"/>
        public DataTemplate GetCellTemplate(IDataColumn column)
        {
            // Columns are matched by reference against the manager's static column instances.
            if (column == ConversionMessagesColumnManager.MessageIdColumn)
            {
                return (DataTemplate) this["HyperlinkTemplate"];
            }
            if (column == ConversionMessagesColumnManager.NotesColumn)
            {
                return (DataTemplate) this["NotesTemplate"];
            }
            if (column == ConversionMessagesColumnManager.MessageColumn ||
                column == ConversionMessagesColumnManager.CategoryColumn ||
                column == ConversionMessagesColumnManager.NextGenFileColumn ||
                column == ConversionMessagesColumnManager.SeverityColumn)
            {
                // These four text columns share one string template.
                return (DataTemplate) this["ConversionReportStringTemplate"];
            }
            return _shellCellTemplateProvider.GetCellTemplate(column);
        }

        /// <inheritdoc cref="ISctCellTemplateProvider.GetHeaderTemplate"/>
        public DataTemplate GetHeaderTemplate(IDataColumn column)
        {
            return _shellCellTemplateProvider.GetHeaderTemplate(column);
        }
    }
}
