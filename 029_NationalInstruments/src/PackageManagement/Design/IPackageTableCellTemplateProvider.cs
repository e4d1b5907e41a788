/*
 * Adds a check for whether a data column holds string values to a table cell template provider.
 */
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;

namespace NationalInstruments.PackageManagement.Design
{
    internal interface IPackageTableCellTemplateProvider : ISctCellTemplateProvider
    {
        bool IsStringTypeColumn(IDataColumn column);
    }
}
