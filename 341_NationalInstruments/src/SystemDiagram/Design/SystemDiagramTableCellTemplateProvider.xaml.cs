using System.Windows;
using System.Windows.Markup;

using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
namespace NationalInstruments.SystemDiagram.Design;

/// <summary>
/// This is a table cell template provider for the System Diagram SCT
/// The resource dictionaries referenced in this page come from SCT
/// This class returns the templates provided by the SCT Shell cell template provider ([SctShellTemplates.xaml]) in most cases.
/// For any special columns (must use a column from NationalInstruments.SystemDiagram.SourceModel.HardwareSctColumnDefinitions class),
/// the respective resource will be taken from the SystemDiagramTableCellTemplateProvider.xaml instead
/// </summary>
internal partial class SystemDiagramTableCellTemplateProvider : ResourceDictionary, ISctCellTemplateProvider
{
    /// <summary>
    /// Key for the template referenced <see cref="SctCellTemplates.EnumTemplateKey"/>
    /// </summary>
    public static readonly string HardwareDetectionEnumTemplateKey = "HardwareDetectionEnum";

    /// <summary>
    /// Key for the template referenced <see cref="SctCellTemplates.IconTemplateKey"/>
    /// </summary>
    public static readonly string HardwareMatchStateIconTemplateKey = "HardwareMatchStateIcon";

    /// <summary>
    /// Used as the fallback for every column that has no specialized template here, so headers and
    /// ordinary cells look the same as in other tables.
    /// </summary>
    private readonly ShellSctCellTemplateProvider _shellCellTemplateProvider;

    /// <summary>
    /// Creates a new instance of <see cref="SystemDiagramTableCellTemplateProvider"/>
    /// </summary>
    public SystemDiagramTableCellTemplateProvider()
    {
        // Loads the XAML resources first, because the indexer lookups in GetCellTemplate read from
        // this dictionary.
        InitializeComponent();
        // Set once here and never replaced, so every fallback lookup shares the same shell
        // settings.
        _shellCellTemplateProvider = new ShellSctCellTemplateProvider { UseIconsInTreeView = true };
    }

    /// <summary>
    /// Returns the header template from the default shell implementation
    /// </summary>
    public DataTemplate GetHeaderTemplate(IDataColumn column)
    {
        return _shellCellTemplateProvider.GetHeaderTemplate(column);
    }

    /// <summary>
    /// Returns the cell template from the default shell implementation for all columns except the columns
    /// specialized by the SystemDiagramTable.
    /// </summary>
    public DataTemplate GetCellTemplate(IDataColumn column)
    {
        // Columns are compared by reference, so only the exact shared column instances get the
        // specialized templates.
        if (column == HardwareSctColumnDefinitions.HardwareDetectionColumn)
        {
            // The cast throws if the XAML entry under this key is missing or is not a
            // DataTemplate.
            return (DataTemplate)this[HardwareDetectionEnumTemplateKey];
        }

        if (column == HardwareSctColumnDefinitions.HardwareMatchStateColumn)
        {
            return (DataTemplate)this[HardwareMatchStateIconTemplateKey];
        }

        // Any column not matched above, including an unknown one, falls through to the shell
        // provider.
        return _shellCellTemplateProvider.GetCellTemplate(column);
    }
}
