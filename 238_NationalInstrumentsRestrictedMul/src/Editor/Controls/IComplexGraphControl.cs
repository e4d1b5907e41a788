/*
 * Adds to a graph control a settable mode that chooses how complex data is displayed.
 */
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.Controls;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Controls
{
    public interface IComplexGraphControl : IGraphControl
    {

        ComplexDataDisplayMode ComplexDataDisplayMode
        {
            get; set;
        }
    }
}
