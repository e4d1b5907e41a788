using System;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    // Written new from its callers (259/390's component, build specification and component item properties, 16 uses in
    // the tree): a property that refers to another element of the file by its identifier, without observing it.
    public abstract partial class Element
    {
        /// <summary>
        /// Exposes a CLR property that refers to another element as a property symbol saved as the referenced element's
        /// identifier (<see cref="Persistence.PropertySerializers.NonObservingIdentifierReferenceSerializer"/>); the
        /// element does not observe the one it refers to.
        /// </summary>
        /// <typeparam name="T">The element type.</typeparam>
        /// <param name="name">The XML name of the property.</param>
        /// <param name="getter">Reads the referenced element.</param>
        /// <param name="setter">Writes the referenced element.</param>
        /// <returns>The symbol.</returns>
        public static PropertySymbol ExposeNonObservingIdReferenceProperty<T>(string name, Func<T, object> getter, Action<T, object> setter)
            where T : Element
        {
            return ExposeStaticProperty(name, getter, setter, Persistence.PropertySerializers.NonObservingIdentifierReferenceSerializer);
        }
    }
}
