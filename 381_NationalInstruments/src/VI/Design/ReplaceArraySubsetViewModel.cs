using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Controls.Graphs;
using NationalInstruments.MocCommon;


namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for the ReplaceArraySubset glyph.
    /// </summary>
    public class ReplaceArraySubsetViewModel : GrowableNodeGlyphsViewModel<VI.SourceModel.ReplaceArraySubset>, ICustomizeTerminalVisuals
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReplaceArraySubsetViewModel"/> class.
        /// </summary>
        /// <param name="element">Underlying source element.</param>
        public ReplaceArraySubsetViewModel(VI.SourceModel.ReplaceArraySubset element) : base(element)
        {
        }

        /// <summary>
        ///  Gets the foreground uri.
        /// </summary>
        /// <value>The foreground uri.</value>
        protected override ResourceUri ForegroundUri
        {
            // This resource path starts with a slash, while ScanValue's path does not; keep each
            // exactly as the resource lookup expects it.
            get { return new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/ReplaceArraySubset"); }
        }

        /// <summary>
        /// Gets the rank.
        /// </summary>
        /// <value>The rank.</value>
        public int Rank
        {
            get { return Model.Rank; }
        }

        /// <summary>
        /// Overrides Rebind and notifies of a change in Rank.
        /// </summary>
        /// <param name="oldElement">The old element.</param>
        /// <param name="newElement">The new element.</param>
        protected override void Rebind(NationalInstruments.SourceModel.Element oldElement, NationalInstruments.SourceModel.Element newElement)
        {
            base.Rebind(oldElement, newElement);
            // After rebinding, Rank reads from the new element, so bindings are told even though
            // no model property-change event fired.
            NotifyPropertyChanged("Rank");
        }

        /// <summary>
        /// Updates node state when element that is tracked by the node has property changed.
        /// </summary>
        /// <param name="modelElement">Tracked element being modified.</param>
        /// <param name="propertyName">Name of modified property.</param>
        /// <param name="transactionItem">The transaction item for this change.</param>
        public override void ModelPropertyChanged(NationalInstruments.SourceModel.Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // The model's "Rank" change is forwarded under the same name so that bindings to this
            // view model's Rank update.
            if (propertyName == "Rank")
            {
                NotifyPropertyChanged("Rank");
            }
        }

        #region ICustomizeTerminalVisuals Members

        /// <summary>
        /// Gets a value indicating whether the view should show each terminal name.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [should show each terminal name]; otherwise, <c>false</c>.
        /// </value>
        public bool ShouldShowTerminalNames
        {
            // Terminal names are always shown for this node.
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether the view should show the terminal default value filler.
        /// This is to allow subclasses to fill in unused default terminals.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>
        /// 	<c>true</c> if [should show default value] [the specified terminal]; otherwise, <c>false</c>.
        /// </returns>
        public bool ShouldShowDefaultValue(Terminal terminal)
        {
            // No terminal gets a default-value filler.
            return false;
        }

        /// <summary>
        /// Creates the terminal visual.
        /// </summary>
        /// <param name="terminal">Terminal to create a visual for</param>
        /// <returns>A platform visual that represents the custom terminal visual.</returns>
        public PlatformVisual CreateTerminalVisual(Terminal terminal)
        {
            // A null visual means no custom terminal visual is used for any terminal.
            return PlatformVisual.NullVisual;
        }

        /// <summary>
        /// Creates the wire joint visual.
        /// </summary>
        /// <param name="joint">Joint to create a visual for.</param>
        /// <returns>A platform visual that represents the custom wire joint visual.</returns>
        public PlatformVisual CreateWireVisual(WireJoint joint)
        {
            // A null visual means no custom wire joint visual is used.
            return PlatformVisual.NullVisual;
        }
        #endregion
    }
}
