using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A class to represent an Array Index function view model.
    /// </summary>
    public class ArrayIndexViewModel : GrowableNodeGlyphsViewModel<ArrayIndex>, ICustomizeTerminalVisuals
    {
        /// <summary>
        /// Initializes a new instance of <see cref="ArrayIndexViewModel" />.
        /// </summary>
        /// <param name="element">An instance of <see cref="ArrayIndex"/>.</param>
        /// <PublicAPI Messaging="IAmSure" />
        public ArrayIndexViewModel(ArrayIndex element) : base(element)
        {
            // No additional construction needed yet.
        }

        /// <summary>
        /// Gets a foreground image.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get { return new ResourceUri(typeof(MocCommon.MocCommonResource), "Resources/Diagram/Nodes/IndexArray"); }
        }

        /// <summary>
        /// Gets the context-sensitive rank setting for <see cref="ArrayIndex"/> instances.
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

            // Wire up the IndexArray Rank PropertyChanged Event.
            if (propertyName == SourceModel.PropertyDefinitions.ArrayIndexProperties.RankDef.Name)
            {
                // The model's rank property name is reused, so it must stay equal to this class's
                // Rank property name for bindings to refresh.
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
