using System.Windows;
using NationalInstruments.Shell;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The mechanism that onews and displays properties tabs
    /// </summary>
    public interface IVIPropertiesInfo
    {
        /// <summary>
        /// The weight of the tab, how high it will be sorted
        /// </summary>
        double Weight { get; }

        /// <summary>
        /// The UI for the tab
        /// </summary>
        UIElement Control { get; }

        /// <summary>
        /// The name of the tab
        /// </summary>
        string TabName { get; }

        /// <summary>
        /// Initialize the data using the following information.
        /// </summary>
        /// <param name="ui">The UI</param>
        /// <param name="vi">The VI being initialized.</param>
        /// <param name="document">The Document</param>
        /// <returns></returns>
        bool InitializeData(DocumentEditSite ui, VirtualInstrument vi, Document document);

        /// <summary>
        /// Validate the data stored in the dialog box
        /// </summary>
        /// <param name="ui"></param>
        /// <param name="vi"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        bool ValidateData(DocumentEditSite ui, VirtualInstrument vi, ref string errorMessage);

        /// <summary>
        /// Update the data stored in the dialog box and put it in the 
        /// appropriate place
        /// </summary>
        /// <param name="ui"></param>
        /// <param name="vi"></param>
        /// <returns></returns>
        bool UpdateData(DocumentEditSite ui, VirtualInstrument vi);
    }
}
