using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides information about the visibility state of content on a document.
    /// </summary>
    internal interface ISystemDiagramContentVisibilityService : ISystemDocumentContentVisibilityService
    {
        /// <summary>
        /// Sets the visibility state of the hardware inside the given diagram.
        /// </summary>
        void SetContentVisibilityWithinDiagram(SystemHardware hardware, SystemHardwareDiagram diagram);

        /// <summary>
        /// Sets the visibility state of the hardware when EnsureIsInView is called on the underlying view model.
        /// </summary>
        void SetContentVisibilityOnEnsureView(SystemHardware hardware);

        /// <summary>
        /// Lays out hardware that is hidden... assumes all other (visible) hardware has already been laid out. Returns the height of all the hidden hardware
        /// </summary>
        float LayoutHiddenContent(SystemHardware hardware, LayoutableData layoutableData);
    }
}
