using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A class to represent an Insert Into Array primitive dataflow primitive node in the IDE.
    /// </summary>
    public class InsertIntoArrayViewModel : GrowableNodeGlyphsViewModel<InsertIntoArray>, ICustomizeTerminalVisuals
    {
        /// <summary>
        /// Initializes a new instance of <see cref="InsertIntoArrayViewModel"/>.
        /// </summary>
        /// <param name="element">An instance of <see cref="Element"/>.</param>
        /// <PublicAPI Messaging="IAmSure" />
        public InsertIntoArrayViewModel(InsertIntoArray element) : base(element)
        {
            // No additional construction needed yet.
        }

        /// <summary>
        /// Gets a foreground image.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // Resource path relative to the MocCommon resource assembly.
            get { return new ResourceUri(typeof(MocCommon.MocCommonResource), "Resources/Diagram/Nodes/InsertIntoArray"); }
        }

        /// <summary>
        /// Gets the context-sensitive rank setting for <see cref="InsertIntoArray"/> instances.
        /// </summary>
        /// <PublicAPI Messaging="IAmSure" />
        public int Rank
        {
            // Read live from the model; the change notification below keeps bindings current.
            get { return this.Model.Rank; }
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Wire up the InsertIntoArray Rank PropertyChanged Event.
            if (propertyName == SourceModel.PropertyDefinitions.InsertIntoArrayProperties.RankDef.Name)
            {
                // The model's rank property name is reused, so it must equal this class's Rank
                // property name for bindings to refresh.
                NotifyPropertyChanged(propertyName);
            }
        }

        #region ICustomizeTerminalVisuals Implementation

        /// <inheritdoc />
        public bool ShouldShowTerminalNames => true;

        /// <inheritdoc />
        public bool ShouldShowDefaultValue(Terminal terminal)
        {
            // Default values are never shown on this node's terminals.
            return false;
        }

        /// <inheritdoc />
        public PlatformVisual CreateTerminalVisual(Terminal terminal)
        {
            // The null visual means no custom terminal visual is supplied.
            return PlatformVisual.NullVisual;
        }

        /// <inheritdoc />
        public PlatformVisual CreateWireVisual(WireJoint joint)
        {
            // The null visual means no custom wire visual is supplied.
            return PlatformVisual.NullVisual;
        }

        #endregion
    }
}
