using System.Windows;

namespace NationalInstruments.Restricted.DataManagement.Design
{
    /// <summary>
    /// Interaction logic for DataViewerDictionary.xaml
    /// </summary>
    public partial class DataViewerDictionary : ResourceDictionary
    {
        /// <summary>
        /// Creates a new instance of the data view table template
        /// </summary>
        public DataViewerDictionary()
        {
        }
    }
}
