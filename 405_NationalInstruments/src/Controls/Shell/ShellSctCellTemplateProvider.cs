using NationalInstruments.Controls.Tables.View;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// Written new (declared in no part; 309's, 341's, 133's and 295's table cell template providers fall back to it for
    /// the columns they don't specialize): the shell's cell templates of the data viewer generation of the scalable
    /// configuration table (the counterpart of <see cref="ShellSctDataViewerBehavior"/>), which are the table's default
    /// templates (<see cref="DefaultCellTemplateProvider"/>: headers, tree, text, check box and combo box cells, with
    /// icons in tree columns when <see cref="DefaultCellTemplateProvider.UseIconsInTreeView"/> is set).
    /// </summary>
    public class ShellSctCellTemplateProvider : DefaultCellTemplateProvider
    {
    }
}
