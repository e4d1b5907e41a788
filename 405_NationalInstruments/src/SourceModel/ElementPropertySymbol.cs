using System;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The symbol of a CLR property of an element, exposed so that it is written and read with the element's XML: its
    /// value lives in the property and is read and written through it.
    /// </summary>
    public sealed class ElementPropertySymbol : SerializablePropertySymbol
    {
        private readonly Func<Element, object> _getter;
        private readonly Action<Element, object> _setter;

        /// <summary>
        /// Creates the symbol.
        /// </summary>
        /// <param name="name">The XML name.</param>
        /// <param name="owningType">The element type that declares the property.</param>
        /// <param name="getter">Reads the property.</param>
        /// <param name="setter">Writes the property; null for a property that is only written.</param>
        /// <param name="serializer">Writes and reads the values.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="attributes">The attributes.</param>
        public ElementPropertySymbol(XName name, Type owningType, Func<Element, object> getter, Action<Element, object> setter, IElementPropertySerializer serializer, object defaultValue, PropertySymbolAttributes attributes)
            : base(name, defaultValue, typeof(object), owningType, attributes, serializer, name.LocalName)
        {
            _getter = getter;
            _setter = setter;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ElementPropertySymbol"/> class with the name the user sees for it.
        /// </summary>
        /// <param name="name">The XML name of the property.</param>
        /// <param name="owningType">The element type.</param>
        /// <param name="getter">Reads the property.</param>
        /// <param name="setter">Writes the property; null for a read-only one.</param>
        /// <param name="serializer">Writes and reads the values.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="attributes">The attributes of the symbol.</param>
        /// <param name="displayName">The display name (the XML name's local name when null).</param>
        public ElementPropertySymbol(XName name, Type owningType, Func<Element, object> getter, Action<Element, object> setter, IElementPropertySerializer serializer, object defaultValue, PropertySymbolAttributes attributes, string displayName)
            : this(name, owningType, getter, setter, serializer, defaultValue, typeof(object), attributes, displayName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ElementPropertySymbol"/> class with the type of its values and the
        /// name the user sees for it.
        /// </summary>
        /// <param name="name">The XML name of the property.</param>
        /// <param name="owningType">The element type.</param>
        /// <param name="getter">Reads the property.</param>
        /// <param name="setter">Writes the property; null for a read-only one.</param>
        /// <param name="serializer">Writes and reads the values.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="valueType">The type of the property's values.</param>
        /// <param name="attributes">The attributes of the symbol.</param>
        /// <param name="displayName">The display name (the XML name's local name when null).</param>
        public ElementPropertySymbol(XName name, Type owningType, Func<Element, object> getter, Action<Element, object> setter, IElementPropertySerializer serializer, object defaultValue, Type valueType, PropertySymbolAttributes attributes, string displayName)
            : base(name, defaultValue, valueType ?? typeof(object), owningType, attributes, serializer, displayName ?? name.LocalName)
        {
            _getter = getter;
            _setter = setter;
        }

        /// <summary>
        /// Reads the property of an element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value.</returns>
        public object GetValue(Element element)
        {
            return _getter(element);
        }

        /// <summary>
        /// Writes the property of an element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public void SetValue(Element element, object value)
        {
            if (_setter == null)
            {
                throw new InvalidOperationException("The property " + Name + " of " + element.GetType().Name + " cannot be set.");
            }
            _setter(element, value);
        }
    }
}
