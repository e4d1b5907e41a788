using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.MetaDiagram.Design;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Represents the View Model that wraps <see cref="ISystemHardware"/> on a diagram
    /// </summary>
    internal interface ISystemHardwareViewModel : ISystemDocumentContentViewModel, ISupportDropShadow, IEditTrackingState
    {
        /// <summary>
        /// Updates Divider position
        /// </summary>
        void UpdateDividerTicks();

        /// <summary>
        /// Lets the view model know that some other procedure has completed the move
        /// </summary>
        void FinishMove();

        /// <summary>
        /// Returns whether or not this IChassisViewModel has root border treatment.
        /// </summary>
        bool HasRootBorderTreatment { get; }

        /// <summary>
        /// Opens the editor of the type inside this candidate.
        /// </summary>
        /// <param name="editorType">The <see cref="System.Type"/> of editor to open.</param>
        void Edit(System.Type editorType);

        /// <summary>
        /// Begins the TextTool for this candidate.
        /// </summary>
        void EditText(TextToolViewModel textTool);

        /// <summary>
        /// Gets the text to be edited in place.
        /// </summary>
        string Text { get; }

        /// <summary>
        /// Gets the text on top of the tree item
        /// </summary>
        string MainLabel { get; }

        /// <summary>
        /// Gets the subtext of a tree item
        /// </summary>
        string SubLabel { get; }
    }
}
