/*
 * Carries counts of added and removed entries plus a tree cost value for a visual-change event.
 */
using System;

namespace NationalInstruments.Core
{
    public class VisualChangeEventArgs : EventArgs
    {
        public int Added { get; set; }
        public int Removed { get; set; }
        public double TreeCost { get; set; }
        public VisualChangeEventArgs()
        {
        }
    }
}
