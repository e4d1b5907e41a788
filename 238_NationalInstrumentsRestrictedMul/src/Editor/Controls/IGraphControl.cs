/*
 * Declares a graph control that is initialized with plot data, optionally with a view model and
 * axis ranges. It can then be activated or deactivated, cleared, autoscaled and given cursors.
 */
using System.Collections.Generic;

using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Controls
{
    public interface IGraphControl
    {
        void Initialize(IMultipleFormatPlotData plotData);

        /// <summary>
        /// Besides the plot data, this overload also takes a view model and starting axis ranges.
        /// </summary>
        void Initialize(IMultipleFormatPlotData plotData, IGraphControlViewModel viewModel, AxisRanges axisRanges);

        void Activate();
        void Deactivate();
        void ClearData();
        void AutoScale();
        void ToggleCursorVisibility();

        GraphInteraction InteractionTool { get; set; }
        IEnumerable<Cursor> Cursors { get; }
        IMultipleFormatPlotData PlotData { get; set; }
        bool CursorVisible { get; set; }
        bool HasPlotData { get; }

        /// <summary>
        /// Exposes the underlying layered graph for direct use.
        /// </summary>
        LayeredGraph Graph { get; }
    }
}
