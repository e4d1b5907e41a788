using System;
using System.Collections;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Dynamic property symbol that enables creators of property symbols to watch for add/clear/change events
    /// on system models that contain property symbols of this type.
    /// </summary>
    /// <typeparam name="T">The type of the property.</typeparam>
    internal class ObservableDynamicPropertySymbol<T> : DynamicPropertySymbol<T>, IObservableDynamicPropertySymbol
    {
        /// <summary>
        /// Creates a new instance of the property symbol.
        /// </summary>
        /// <param name="serializer">An element property serializer.</param>
        /// <param name="name">The name of the property.</param>
        /// <param name="ownerType">The type of content owning this property.</param>
        /// <param name="defaultValue">The value that will be assigned in the absence of one as specified in an instance catalog.</param>
        /// <param name="attributes">
        /// The attributes that reflect characteristics of this property.
        /// </param>
        /// <param name="dynamicAttributes">
        /// Additional attributes that describe characteristics associated with only a dynamic property.
        /// </param>
        /// <param name="equalityComparer">
        /// An <see cref="IEqualityComparer"/> that defines the standard of equality between two property values of type <typeparamref name="T"/>.
        /// </param>
        /// <param name="displayName">The property name to display, or null if the name field is valid for display.</param>
        /// <param name="observer">An <see cref="ISystemModelPropertyObserver"/> that will be notified of changes to property symbols.</param>
        public ObservableDynamicPropertySymbol(
            XName name,
            T defaultValue,
            Type ownerType,
            IElementPropertySerializer serializer,
            PropertySymbolAttributes attributes,
            DynamicPropertySymbolAttributes dynamicAttributes,
            IEqualityComparer equalityComparer,
            string displayName,
            ISystemModelPropertyObserver observer)
            : base(name, defaultValue, ownerType, serializer, attributes, dynamicAttributes, equalityComparer, displayName)
        {
            // The observer may be null; the notification router and the load utilities both skip a
            // null observer.
            Observer = observer;
        }

        /// <summary>
        /// Observer used to route observation notifications.
        /// </summary>
        public ISystemModelPropertyObserver Observer { get; }
    }
}
