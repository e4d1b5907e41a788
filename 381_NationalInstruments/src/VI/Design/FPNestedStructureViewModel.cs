using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents a frontpanel diagram container for the selected frame type.
    /// </summary>
    public interface IStackedStructureViewModel
    {
        /// <summary>
        /// Returns all second level diagram children. The case structure, 
        /// event structure and conditional disable structure has only one child
        /// for the sequence there can be many.
        /// </summary>
        System.Collections.Generic.IEnumerable<ViewElementParentViewModel> Diagrams { get; }

        /// <summary>
        /// Gets/Sets the selected diagram.
        /// </summary>
        ViewElementParentViewModel SelectedDiagram { get; set; }

        /// <summary>
        /// Goto the previous diagram.
        /// </summary>
        void ViewPreviousDiagram();

        /// <summary>
        /// Goto the next diagram.
        /// </summary>
        void ViewNextDiagram();

        /// <summary>
        /// Gets/Sets the UserSelector rect (within the bounds of the view model based on the current
        /// diagram border width).
        /// </summary>
        SMRect UserSelectorRect { get; set; }

        /// <summary>
        /// Gets/Sets ths CaseSelector opacity value.
        /// </summary>
        double CaseSelectorOpacity { get; set; }
    }

    /// <summary>
    /// Represents a frame that hosts a nested diagram.
    /// </summary>
    public interface INestedDiagramFrame
    {
        /// <summary>
        /// Gets the nested diagram of the frame.
        /// </summary>
        NestedDiagram Diagram { get; }

        /// <summary>
        /// Sets the new bounds of the visible diagram.
        /// </summary>
        /// <param name="r">The new bounds.</param>
        void SetNewRect(Rect r);
    }
}
