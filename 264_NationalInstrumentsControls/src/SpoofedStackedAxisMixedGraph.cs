/*
 * Derives from MixedGraph and changes only one thing: UseSpoofedStackedAxis always returns true.
 */
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
	public class SpoofedStackedAxisMixedGraph : MixedGraph
	{
        internal override bool UseSpoofedStackedAxis
        {
            get
            {
                return true;
            }
        }
	}
}
