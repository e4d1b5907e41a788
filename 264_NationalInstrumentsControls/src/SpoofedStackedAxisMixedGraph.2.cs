using NationalInstruments.Controls;
using NationalInstruments.Controls.Internal;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A simple derivation of MixedGraph that returns true for UseSpoofedStackedAxis
    /// </summary>
    public class SpoofedStackedAxisMixedGraph : MixedGraph
    {
        /// <summary>
        /// Always true for this type; this override is the only difference from MixedGraph.
        /// </summary>
        internal override bool UseSpoofedStackedAxis
        {
            get
            {
                return true;
            }
        }
    }
}
