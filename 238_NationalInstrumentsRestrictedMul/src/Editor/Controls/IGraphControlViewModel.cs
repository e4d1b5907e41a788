/*
 * Receives notice when a named axis range changes, with its scaling mode and its new minimum and
 * maximum.
 */
using System.Resources;
using NationalInstruments.PanelCommon;

using NationalInstruments.Restricted.MultirateDiagram.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Controls
{
    public interface IGraphControlViewModel
    {
        void OnAxisRangeChanged(string rangeName, AxisScalingMode mode, double minimum, double maximum);
    }
}
