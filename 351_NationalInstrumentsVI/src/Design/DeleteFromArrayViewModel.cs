using System;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// This class acts as the ViewModel for all <see cref="DeleteFromArray"/> in the editor
    /// </summary>
    public class DeleteFromArrayViewModel : RankAdaptiveViewModel<DeleteFromArray>, ICustomizeTerminalVisuals
    {
        /// <summary>
        /// This constructor should receive a <see cref="DeleteFromArray"/> and initiates a <see cref="DeleteFromArrayViewModel"/> instance corresponding to the node type.
        /// </summary>
        /// <param name="element">DeleteFromArray node.</param>
        public DeleteFromArrayViewModel(DeleteFromArray element) : base(element)
        {
        }

        /// <summary>
        /// Gets the <see cref="ResourceUri"/> of the foreground image of this node.
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/DeleteFromArray");

        /// <summary>
        /// Always shows the terminal names for DeleteFromArray nodes.
        /// </summary>
        public bool ShouldShowTerminalNames => true;

        /// <summary>
        /// Controls whether or not to display the ToolTip for a terminal.
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns></returns>
        public bool ShouldShowDefaultValue(Terminal terminal)
        {
            // The comparison is ordinal and case-sensitive, so only identifiers that begin with
            // lowercase "index" hide their default value.
            return !terminal.TerminalIdentifier.StartsWith("index", StringComparison.Ordinal);
        }

        /// <summary>
        /// No overridden visual.
        /// </summary>
        /// <param name="terminal">Given terminal.</param>
        public PlatformVisual CreateTerminalVisual(Terminal terminal)
        {
            // Returning the null visual leaves the terminal with its standard appearance.
            return PlatformVisual.NullVisual;
        }

        /// <summary>
        /// No overridden visual.
        /// </summary>
        /// <param name="joint">Given wire joint.</param>
        public PlatformVisual CreateWireVisual(WireJoint joint)
        {
            // Returning the null visual leaves the wire with its standard appearance.
            return PlatformVisual.NullVisual;
        }
    }
}
