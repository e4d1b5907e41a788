using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Commands that can be applied to text nodes.
    /// </summary>
    public static class TextNodeCommands
    {
        #region Alignment Commands
        /// <summary>
        /// Command for left text alignment in a node.
        /// </summary>
        public static readonly ICommandEx LeftTextAlignmentCommand = new TextAlignmentsCommand(TextAlignment.Left);

        /// <summary>
        /// Command for right text alignment in a node.
        /// </summary>
        public static readonly ICommandEx RightTextAlignmentCommand = new TextAlignmentsCommand(TextAlignment.Right);

        /// <summary>
        /// Command for center text alignment in a node.
        /// </summary>
        public static readonly ICommandEx CenterTextAlignmentCommand = new TextAlignmentsCommand(TextAlignment.Center);

        /// <summary>
        /// Command for justify text alignment in a node.
        /// </summary>
        public static readonly ICommandEx JustifyTextAlignmentCommand = new TextAlignmentsCommand(TextAlignment.Justify);

        #endregion
    }
}
