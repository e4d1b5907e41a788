/*
 * A view model for the ArraySubset diagram node. It passes the node to the rank-adaptive base
 * class and sets the foreground glyph to a MocCommonResource path. It answers every
 * terminal-visual query with a fixed value: terminal names are always shown, default values never
 * are, and no custom terminal or wire visual is given.
 */
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.PanelCommon;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for the ArraySubset prim.
    /// </summary>
    public class ArraySubsetViewModel : RankAdaptiveViewModel<ArraySubset>, ICustomizeTerminalVisuals
    {
        /// <summary>
        /// Creates a new ArraySubset view model.
        /// </summary>
        /// <param name="element"> The ArraySubset node.</param>
        public ArraySubsetViewModel(ArraySubset element)
            : base(element)
        {
        }

        #region ViewModel Overrides

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // A new ResourceUri is built on each get, pairing the MocCommonResource type with
                // the glyph path.
                return new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/ArraySubset");
            }
        }

        #endregion ViewModel Overrides

        #region ICustomizeTerminalVisuals Members

        /// <inheritdoc />
        public bool ShouldShowTerminalNames
        {
            // A fixed true, so this node always asks for its terminal names to be shown.
            get { return true; }
        }

        /// <inheritdoc />
        public bool ShouldShowDefaultValue(Terminal terminal)
        {
            // The terminal argument is not read, so no terminal of this node shows a default
            // value.
            return false;
        }

        /// <inheritdoc />
        public PlatformVisual CreateTerminalVisual(Terminal terminal)
        {
            // NullVisual stands in for a custom visual for every terminal.
            return PlatformVisual.NullVisual;
        }

        /// <inheritdoc />
        public PlatformVisual CreateWireVisual(WireJoint joint)
        {
            return PlatformVisual.NullVisual;
        }
        #endregion
    }
}
