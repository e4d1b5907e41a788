using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A node control for a poser imitating the Unbundle and Bundle node.  This differs
    /// from a <see cref="PropertyNodeDiagramControl"/> in that the
    /// handle is placed closer to the node itself.
    /// </summary>
    public class UnbundleBundleWritePoserNodeDiagramControl : PropertyNodeDiagramControl
    {
        /// <inheritdoc/>
        protected override double HandleXPosition => 4d; 
    }
}
