using System.Windows;
using NationalInstruments.LabVIEW.VI.SourceModel;

namespace NationalInstruments.LabVIEW.VI.Design
{
    /// <summary>
    /// ToolOperation helper methods for placing a Terminal.
    /// </summary>
    public interface ITerminalPlacer
    {
        /// <summary>
        /// Called when we are dragging the element but have not yet dropped it in the diagram.
        /// </summary>
        /// <param name="visual">Terminal to be placed.</param>
        /// <param name="parentPosition">Point on diagram.</param>
        /// <param name="position">Point in mouse location.</param>
        /// <returns></returns>
        UIElement OnDragOver(TerminalDisplayToolItem visual, Point parentPosition, Point position);

        /// <summary>
        /// Place a Terminal.
        /// </summary>
        /// <param name="visual">Terminal to be placed.</param>
        /// <param name="position">Point in mouse location.</param>
        void PlaceTerminal(TerminalDisplayToolItem visual, Point position);

        /// <summary>
        /// Remove a Terminal.
        /// </summary>
        /// <param name="visual">Terminal to be removed.</param>
        void RemoveTerminal(TerminalDisplayToolItem visual);

        /// <summary>
        /// Gets or sets call direction.
        /// </summary>
        ParameterCallDirection PlacedTerminalCallDirection { get; set; }
    }
}
