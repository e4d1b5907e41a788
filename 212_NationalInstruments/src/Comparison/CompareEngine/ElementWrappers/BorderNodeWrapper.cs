using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// Represents a wrapper around a <see cref="BorderNode">BorderNode</see>.
    /// </summary>
    public class BorderNodeWrapper : WireableWrapper, IContentWithBounds
    {
        /// <summary>
        /// Gets the specific border node.
        /// </summary>
        public NationalInstruments.SourceModel.BorderNode SpecificBorderNode => (NationalInstruments.SourceModel.BorderNode)Content;

        /// <summary>
        /// Initializes a new instance of the <see cref="BorderNodeWrapper"/> class.
        /// </summary>
        /// <param name="borderNode">The border node element that this wrapper is representing.</param>
        /// <param name="ownerWrapper">The owner wrapper</param>
        public BorderNodeWrapper(NationalInstruments.SourceModel.BorderNode borderNode, ContentWrapper ownerWrapper)
        : base(borderNode, ownerWrapper)
        {
            // A border node wrapper requires an owner wrapper. This check runs only after the base
            // constructor has already received ownerWrapper.
            Log.Assert(1255231535u, ownerWrapper != null, "A border node must have an owner.");//$NON-NLS-1$
        }

        /// <inheritdoc/>
        public override SMRect Bounds => SpecificBorderNode.Bounds;

        /// <inheritdoc/>
        protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf
            => base.ComparableDynamicPropertiesFromSelf
                .Where(dynamicProperty => dynamicProperty.Key != NationalInstruments.SourceModel.BorderNode.BoundsPropertySymbol &&
                dynamicProperty.Key.Name != LocalizationHelpers.NotLocalized("Terminals")); //$NON-NLS-1$
    }
}
