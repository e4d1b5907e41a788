using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Interaction logic for SystemDiagramTableCellTemplateProvider.xaml
    /// </summary>
    [SuppressMessage("Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "Keys don't need localization")]
    internal partial class SystemDiagramTableCellTemplateProvider : ResourceDictionary, ITableCellTemplateProvider
    {
        private readonly ShellCellTemplateProvider _shellCellTemplateProvider;

        /// <summary>
        /// Key to which the cell template for the Hardware Detection is associated with.
        /// </summary>
        public static readonly string HardwareDetectionEnumTemplateKey = "HardwareDetectionEnum";

        /// <summary>
        /// Key to which the cell template for the Hardware Match State is associated with.
        /// </summary>
        public static readonly string HardwareMatchStateIconTemplateKey = "HardwareMatchStateIcon";

        /// <summary>
        /// Constructor for SystemDiagramTableCellTemplateProvider
        /// </summary>
        /// <param name="tableViewModel">SystemDocumentSct TableViewModel</param>
        public SystemDiagramTableCellTemplateProvider(SystemDocumentSctTableViewModel tableViewModel)
        {
            InitializeComponent();
            _shellCellTemplateProvider = new ShellCellTemplateProvider { UseIconsInTreeView = true };
        }

        /// <inheritdoc/>
        public DataTemplate GetHeaderTemplate(IDataColumn column)
        {
            return _shellCellTemplateProvider.GetHeaderTemplate(column);
        }

        /// <inheritdoc/>
        public DataTemplate GetCellTemplate(IDataColumn column)
        {
            // Columns are matched by reference, so only the shared column definition instances get
            // the custom templates, never equal copies.
            if (ReferenceEquals(column, HardwareSctColumnDefinitions.HardwareDetectionColumn))
            {
                // The indexer looks up a resource from the XAML dictionary, so each key must match
                // an x:Key there or the lookup fails.
                return (DataTemplate)this[HardwareDetectionEnumTemplateKey];
            }
            else if (ReferenceEquals(column, HardwareSctColumnDefinitions.HardwareMatchStateColumn))
            {
                return (DataTemplate)this[HardwareMatchStateIconTemplateKey];
            }

            // Any column without a custom template falls back to the shell provider, which is set
            // to show icons in the tree view.
            return _shellCellTemplateProvider.GetCellTemplate(column);
        }
    }
}
