using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Written new (declared in no part of this generation; its callers are the definitions of this assembly and the
    /// later parts): the localized values of element properties, with the alternate value a type gives a property
    /// whose value is empty (a definition's title for its empty custom title).
    /// </summary>
    public static partial class ElementLocalizationHelpers
    {
        private static readonly Dictionary<Tuple<Type, PropertySymbol>, Func<Element, PropertySymbol, object>> _alternates =
            new Dictionary<Tuple<Type, PropertySymbol>, Func<Element, PropertySymbol, object>>();

        /// <summary>
        /// Makes the elements of a type (and of the types derived from it) show another value of a property whose value
        /// is empty.
        /// </summary>
        /// <typeparam name="T">The element type.</typeparam>
        /// <param name="symbol">The property.</param>
        /// <param name="alternateValue">Gives the value shown instead.</param>
        public static void UseAlternateValueIfEmpty<T>(PropertySymbol symbol, Func<T, PropertySymbol, object> alternateValue) where T : Element
        {
            lock (_alternates)
            {
                _alternates[Tuple.Create(typeof(T), symbol)] = (element, s) => alternateValue((T)element, s);
            }
        }

        /// <summary>
        /// Marks the property localizable for an owner type (its value is put in the localized content): the same marking
        /// as <see cref="AsLocalizablePropertyExpression"/>, under the name the common model's data items give it.
        /// </summary>
        /// <param name="symbol">The symbol.</param>
        /// <param name="ownerType">The owner type, and the types derived from it.</param>
        /// <returns>The symbol.</returns>
        public static PropertySymbol AsLocalizable(this PropertySymbol symbol, Type ownerType)
        {
            return symbol.AsLocalizablePropertyExpression(ownerType);
        }

        /// <summary>
        /// Marks the property's expression localizable for an owner type (its text is put in the localized content).
        /// </summary>
        /// <param name="symbol">The symbol.</param>
        /// <param name="ownerType">The owner type, and the types derived from it.</param>
        /// <returns>The symbol.</returns>
        public static PropertySymbol AsLocalizablePropertyExpression(this PropertySymbol symbol, Type ownerType)
        {
            // The new metadata takes the rest (default value, serializer, services) from the metadata it overrides.
            var attributes = symbol.GetMetadata(ownerType).Attributes | PropertySymbolAttributes.Localizable;
            symbol.OverrideMetadata(
                symbol is SerializablePropertySymbol ? new SerializablePropertySymbolMetadata(attributes) : new PropertySymbolMetadata(attributes),
                ownerType);
            return symbol;
        }

        /// <summary>
        /// Gets the key under which the localized value of an element's property is kept in localized strings (309's
        /// caches keep it to look a definition's title or a data item's name up later; the localization content's
        /// export and import make the same key): the key base (the key of the property that holds the element, for a
        /// sub-element) or else the element's own identifier (its element name when it is no content), then a dot and
        /// the property's name.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="symbol">The property.</param>
        /// <param name="keyBase">The key of the property holding the element, or null for an element of its own.</param>
        /// <returns>The key.</returns>
        public static string GetLocalizedAttributeResourceKey(this Element element, PropertySymbol symbol, string keyBase = null)
        {
            var prefix = keyBase ?? ((element as Content)?.Identifier.ToParsableString() ?? element.XmlElementName?.LocalName);
            return prefix + "." + symbol.Name;
        }

        /// <summary>
        /// Finds, in this element or below it (a type definition), the element that stands for another element (one made
        /// from the definition): the first of the same type whose value of the localizable property is the given value.
        /// </summary>
        /// <param name="root">The element searched (self and descendants).</param>
        /// <param name="element">The element to match.</param>
        /// <param name="symbol">The localizable property.</param>
        /// <param name="value">The property's value on the element to match.</param>
        /// <returns>The matching element, or null.</returns>
        public static Element FindChildElementWithMatchingLocalizableProperty(this Element root, Element element, PropertySymbol symbol, object value)
        {
            if (root == null || element == null || symbol == null)
            {
                return null;
            }
            return root.GetSelfAndDescendantsBreadthFirst()
                .FirstOrDefault(candidate => candidate.GetType() == element.GetType() && Equals(GetPropertyValue(candidate, symbol), value));
        }

        private static object GetPropertyValue(Element element, PropertySymbol symbol)
        {
            var elementSymbol = symbol as ElementPropertySymbol;
            if (elementSymbol != null)
            {
                return elementSymbol.GetValue(element);
            }
            var model = element as UIModel;
            return model == null ? null : model.GetPropertyExpression(symbol)?.CurrentValue ?? model.DefaultValue(symbol);
        }

        /// <summary>
        /// Gets the value an element shows for a property: its value, or the alternate value its type gives when the
        /// value is empty.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="symbol">The property.</param>
        /// <param name="value">The property's value.</param>
        /// <returns>The value shown.</returns>
        public static object GetLocalizedValue(Element element, PropertySymbol symbol, object value)
        {
            if (element == null || !(value == null || (value is string text && text.Length == 0)))
            {
                return value;
            }
            for (var type = element.GetType(); type != null; type = type.BaseType)
            {
                Func<Element, PropertySymbol, object> alternate;
                lock (_alternates)
                {
                    if (!_alternates.TryGetValue(Tuple.Create(type, symbol), out alternate))
                    {
                        continue;
                    }
                }
                return alternate(element, symbol);
            }
            return value;
        }
    }
}
