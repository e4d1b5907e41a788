/*
 * Provides the design-time view of an insert-into-array node: it draws a fixed glyph, exposes the
 * model's array rank and forwards the model's Rank changes as a property notification. As its own
 * terminal-visual customizer, it asks for terminal names to be shown, hides default values, and
 * supplies no custom terminal or wire visuals.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Design specifications for Insert Into Array.
    /// </summary>
    public class InsertIntoArrayViewModel : GrowableNodeGlyphsViewModel<InsertIntoArray>, ICustomizeTerminalVisuals
    {
        /// <summary>
        /// Initializes a new instance of <see cref="InsertIntoArrayViewModel"/> with the specified element.
        /// </summary>
        /// <param name="element">The element.</param>
        public InsertIntoArrayViewModel(InsertIntoArray element)
            : base(element)
        { }

        #region Properties

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
        {
            get { return new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/InsertIntoArray"); }
        }

        /// <summary>
        /// Gets the rank of the array.
        /// </summary>
        public int Rank
        {
            // Read straight from the model on each get, with no cached copy, so bindings refresh
            // only through the notification raised in ModelPropertyChanged.
            get { return Model.Rank; }
        }

        #endregion

        #region Methods

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Only Rank is forwarded, under the same name; other model changes are left to the
            // base handler.
            if (propertyName == "Rank")
                NotifyPropertyChanged(propertyName);
        }
        #endregion

        #region ICustomizeTerminalVisuals Members

        /// <inheritdoc />
        public bool ShouldShowTerminalNames
        {
            get { return true; }
        }

        /// <inheritdoc />
        public bool ShouldShowDefaultValue(Terminal terminal)
        {
            // Returns false for every terminal, so no default values are shown.
            return false;
        }

        /// <inheritdoc />
        public PlatformVisual CreateTerminalVisual(Terminal terminal)
        {
            // Every terminal gets PlatformVisual.NullVisual rather than a built visual.
            return PlatformVisual.NullVisual;
        }

        /// <inheritdoc />
        public PlatformVisual CreateWireVisual(WireJoint joint)
        {
            // Wire joints likewise get PlatformVisual.NullVisual.
            return PlatformVisual.NullVisual;
        }
        #endregion
    }
}
