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
        /// Attempts to retrieve a data element from the visual tied to user interface.
        /// </summary>
        /// <param name="visual">The visual in the design surface.</param>
        /// <param name="data">The data retrieved.</param>
        /// <param name="correspondingView">The view tied to the data retrieved, this may not be a
        /// view that physically exists, but the one use to select this element.</param>
        /// <param name="correspondingModel">The model tied to the data retrieved, this may not be
        /// a view that physically exists, but the one use to select this element.</param>
        /// <returns><c>true</c> If found the data element tied ot the visual; otherwise, <c>false</c>.</returns>
        bool TryGetDataElementFromVisual(PlatformVisual visual, out IDataElement data, out PlatformVisual correspondingView, out Element correspondingModel);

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
