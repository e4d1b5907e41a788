/*
 * Supplies table header and cell templates: the MATLAB data source's data-type column gets a
 * template defined in this dictionary's XAML, and every other column and every header is passed to
 * a shell template provider.
 */
using NationalInstruments.Controls;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.Matlab.Design
{
    public partial class DataTypeCellTemplateProvider : ResourceDictionary, NationalInstruments.Controls.Tables.View.ITableCellTemplateProvider
    {
        public readonly static string DataTypeCellTemplateKey = "DataType";
        readonly Controls.Shell.ShellCellTemplateProvider _defaultCellTemplateProvider = new Controls.Shell.ShellCellTemplateProvider();

        public DataTypeCellTemplateProvider()
        {
            InitializeComponent();
        }

        public DataTemplate GetHeaderTemplate(Controls.Tables.Model.IDataColumn column)
        {
            return _defaultCellTemplateProvider.GetHeaderTemplate(column);
        }

        public DataTemplate GetCellTemplate(Controls.Tables.Model.IDataColumn column)
        {
            // == on the column interface compares references, so only that exact descriptor column
            // instance gets the XAML template.
            if (column == MatlabDataSource.DataTypeColumnDescriptor.Column)
            {
                return (DataTemplate)this[DataTypeCellTemplateKey];
            }
            return _defaultCellTemplateProvider.GetCellTemplate(column);
        }
    }
}
