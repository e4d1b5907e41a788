// Written for this tree: no part holds the type. LoopTunnelAdorner adorns it; its file names this namespace, and
// nothing reads a member of it.
using System.Windows.Controls;

namespace NationalInstruments.LabVIEW.CoreRuntime.SourceModel
{
    /// <summary>
    /// The control that shows a loop tunnel on the block diagram.
    /// </summary>
    public class LoopTunnelControl : Control
    {
    }
}
