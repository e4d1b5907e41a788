/*
 * Places the node's handle two units to the right of its border size, so a border size of 1 gives
 * an x position of 3.
 */
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Design;

namespace NationalInstruments.VI.Design
{
    public class UnbundleBundleWritePoserNodeDiagramControl : PropertyNodeDiagramControl
    {
        protected override double HandleXPosition
        {
            get
            {
                return BorderSize + 2;
            }
        }
    }
}
