using System.Linq;
using System.Windows.Controls;
using NationalInstruments.SourceModel;

namespace NationalInstruments.X3.Model.Behavior
{
    /// <summary>
    /// Describes the direction for walking up/down the Diagram hierarchy.
    /// </summary>
    public enum WalkDirection
    {
        /// <summary>
        /// Traverse the diagram from left to right.
        /// </summary>
        Left,

        /// <summary>
        /// Traverse the diagram from right to left.
        /// </summary>
        Right
    }
}
