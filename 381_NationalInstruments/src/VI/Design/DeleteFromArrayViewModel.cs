using System;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for Delete from Array primitive
    /// </summary>
    public class DeleteFromArrayViewModel : RankAdaptiveViewModel<DeleteFromArray>, ICustomizeTerminalVisuals
    {
        /// <summary> Constructs the ViewModel.  </summary>
        /// <param name="element">Model element this represents.</param>
        public DeleteFromArrayViewModel(DeleteFromArray element)
            : base(element)
        {
        }

        /// <inheritDoc/>
        protected override ResourceUri ForegroundUri
        {
            get { return new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/DeleteFromArray"); }
        }
        #region ICustomizeTerminalVisuals Members

        /// <summary>
        /// Call the terminal viewmodel's CreateVisual to determine whether each PlaceHolder of the terminal should be visible
        /// </summary>
        public bool ShouldShowTerminalNames
        {
            // Terminal names are always shown for this node.
            get { return true; }
        }
        /// <summary>
        /// Determines whether a default should be shown for a terminal.
        /// </summary>
        /// <param name="terminal">The terminal to consider.</param>
        /// <returns>False if the terminal is the index terminal, true otherwise.</returns>
        public bool ShouldShowDefaultValue(Terminal terminal)
        {
            // Terminals whose identifier starts with "index" show no default value. The match is
            // ordinal and case-sensitive, so for example "index 2" also matches.
            return !terminal.TerminalIdentifier.StartsWith(LocalizationHelpers.NotLocalized("index"), StringComparison.Ordinal);
        }

        /// <summary>
        /// Creates a terminal icon if it is required by the model
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns>Null if it doesn't require an icon, otherwise its icon</returns>
        public PlatformVisual CreateTerminalVisual(Terminal terminal)
        {
            // No terminal on this node gets a custom icon.
            return PlatformVisual.NullVisual;
        }

        /// <summary>
        /// Determines whether a wire must be added to a wire joint
        /// </summary>
        /// <param name="joint">The wire joint, could be a tunneld off the wire.</param>
        /// <returns>The wire tunnel glyph, or PlatformVisual.NullVisual if the joint does not require one.</returns>
        public PlatformVisual CreateWireVisual(WireJoint joint)
        {
            return PlatformVisual.NullVisual; //no wire visual needs to be created
        }

        #endregion
    }
}
