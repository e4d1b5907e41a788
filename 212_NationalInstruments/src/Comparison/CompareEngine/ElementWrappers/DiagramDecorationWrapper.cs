using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// Wrapper for DiagramDecoration.
    /// </summary>
    public class DiagramDecorationWrapper : ContentWrapper
    {
        /// <summary>
        /// Gets the wrapped diagram decoration.
        /// </summary>
        public DiagramDecoration SpecificDiagramDecoration
        {
            get
            {
                // A hard cast, so this wrapper must only be built around a DiagramDecoration.
                return (DiagramDecoration)Element;
            }
        }

        /// <summary>
        /// Bounds
        /// </summary>
        public override SMRect Bounds
        {
            get
            {
                // Bounds come from the decoration itself rather than from the base wrapper.
                return SpecificDiagramDecoration.Bounds;
            }
        }
        
        /// <summary>
        /// Gets the dynamic properties comparable from Self
        /// </summary>
        protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf
        {
            get
            {
                // Bounds and attachment are left out of the property differences. Bounds is
                // exposed separately through the Bounds override above.
                return base.ComparableDynamicPropertiesFromSelf.Where(dynamicProperty => dynamicProperty.Key != DiagramDecoration.BoundsPropertySymbol && dynamicProperty.Key != DiagramDecoration.AttachedToPropertySymbol);
            }
        }

        /// <summary>
        /// Intialize a new instance
        /// </summary>
        public DiagramDecorationWrapper(DiagramDecoration decoration, ContentWrapper owner) : base(decoration, owner)
        {
        }
    }
}
