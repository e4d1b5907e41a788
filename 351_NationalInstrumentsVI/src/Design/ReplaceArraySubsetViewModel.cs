/*
 * Presents the replace array subset node as a growable glyph node and exposes its Rank for
 * binding. Rank is re-raised whenever the view model is rebound to another element or the model
 * reports a Rank change. Through ICustomizeTerminalVisuals, it shows terminal names, never shows
 * default values, and supplies null visuals for terminals and wires.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for the replace array subset node.
    /// </summary>
    public class ReplaceArraySubsetViewModel : GrowableNodeGlyphsViewModel<ReplaceArraySubset>, ICustomizeTerminalVisuals
    {
        /// <summary>
        /// Constructor for the ViewModel
        /// </summary>
        /// <param name="element">The replace array subset node model</param>
        public ReplaceArraySubsetViewModel(ReplaceArraySubset element)
            : base(element)
        {
        }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
        {
            get { return new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/ReplaceArraySubset"); }
        }

        /// <summary>
        /// Gets the rank of the data manipulated by the node
        /// </summary>
        public int Rank
        {
            get
            {
                // Rank is read directly from the model on each access, so it needs change
                // notifications to stay current in bindings.
                return Model.Rank;
            }
        }

        /// <inheritdoc />
        protected override void Rebind(Element oldElement, Element newElement)
        {
            base.Rebind(oldElement, newElement);
            // After a rebind the model, and therefore its Rank, can be different, so listeners are
            // told to read Rank again.
            NotifyPropertyChanged(nameof(Rank));
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Only the property name is compared, not which element raised it, so any reported
            // Rank change refreshes the binding.
            if (propertyName == nameof(Model.Rank))
            {
                NotifyPropertyChanged(nameof(Rank));
            }
        }

        #region ICustomizeTerminalVisuals

        /// <inheritdoc />
        public bool ShouldShowTerminalNames
        {
            get
            {
                return true;
            }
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
            // NullVisual for every terminal, so this view model supplies no custom terminal
            // visual.
            return PlatformVisual.NullVisual;
        }

        /// <inheritdoc />
        public PlatformVisual CreateWireVisual(WireJoint joint)
        {
            // NullVisual for every wire joint as well.
            return PlatformVisual.NullVisual;
        }

        #endregion
    }
}
