using System.Windows;
using NationalInstruments.Shell;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents a tab of the VI properties dialog.
    /// </summary>
    public interface IVIPropertiesInfo
    {
        /// <summary>
        /// Gets the weight used to order the tab.
        /// </summary>
        double Weight { get; }

        /// <summary>
        /// Gets the control shown in the tab.
        /// </summary>
        UIElement Control { get; }

        /// <summary>
        /// Gets the name of the tab.
        /// </summary>
        string TabName { get; }

        /// <summary>
        /// Initializes the tab data from the VI.
        /// </summary>
        /// <param name="ui">The document edit site.</param>
        /// <param name="vi">The VI being edited.</param>
        /// <param name="document">The document of the VI.</param>
        /// <returns>true if the data was initialized.</returns>
        bool InitializeData(DocumentEditSite ui, VirtualInstrument vi, Document document);

        /// <summary>
        /// Validates the tab data.
        /// </summary>
        /// <param name="ui">The document edit site.</param>
        /// <param name="vi">The VI being edited.</param>
        /// <param name="errorMessage">The error message if the data is not valid.</param>
        /// <returns>true if the data is valid.</returns>
        bool ValidateData(DocumentEditSite ui, VirtualInstrument vi, ref string errorMessage);

        /// <summary>
        /// Writes the tab data back to the VI.
        /// </summary>
        /// <param name="ui">The document edit site.</param>
        /// <param name="vi">The VI being edited.</param>
        /// <returns>true if the data was updated.</returns>
        bool UpdateData(DocumentEditSite ui, VirtualInstrument vi);
    }
}
