using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Interface for a helper that the Edit Time Data Tool can use to retrieve UI elements and
    /// operations that have yet to be moved out of the higher-level DataManager.Presentation
    /// assembly.
    /// </summary>
    public interface IDataToolHelper
    {
        /// <summary>
        /// Gets if editing is allowed on this element.
        /// </summary>
        bool IsReadOnly { get; }

        /// <summary>
        /// Copies the data element to an SMPV target.
        /// </summary>
        /// <param name="target">The target to overwrite. Must already have a SMPV context in it.</param>
        /// <param name="data">The data to copy into the model.</param>
        void CopyDataToElement(Element target, IDataElement data);

        /// <summary>
        /// Indictes whether a data element of the given type can be copied to the specified target element.
        /// </summary>
        /// <param name="target">The target element to copy data to.</param>
        /// <param name="sourceDataType">Type of the source data to copy.</param>
        bool CanCopyDataToElement(Element target, ValriTor sourceDataType);

        /// <summary>
        /// Gets the model element tied to a visual of the design surface.
        /// </summary>
        /// <param name="visual">The visual in the design surface.</param>
        /// <returns>The model element, or null.</returns>
        Element GetModelFromVisual(PlatformVisual visual);

        /// <summary>
        /// Gets the data element the element is tied to.
        /// </summary>
        /// <param name="model">The model to get the data element for.</param>
        /// <returns>The data element.</returns>
        IDataElement GetDataElementFromElement(Element model);

        /// <summary>
        /// Specifies if the data tool was activated in edit time, or from the
        /// context menu.
        /// </summary>
        /// <param name="designer">A reference back to the designer edit view model.</param>
        /// <param name="isEditTool">A flag indicating if this tool was activated from within
        /// the edit tool or from a context menu.</param>
        void Activate(DesignerEditControlViewModel designer, bool isEditTool);
    }
}
