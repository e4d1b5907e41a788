using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    // Written new: the values stored on an element (its attached properties), which a content transfers to its
    // replacement (Content.TransferProperties).
    public abstract partial class Element
    {
        /// <summary>Gets the values stored on the element, with their symbols.</summary>
        internal IEnumerable<KeyValuePair<PropertySymbol, object>> StoredPropertyValues => _storedValues.ToList();
    }
}
