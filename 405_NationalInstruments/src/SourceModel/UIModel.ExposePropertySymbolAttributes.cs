using System;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The form of <see cref="UIModel.ExposePropertySymbol{T}(string, object, IElementPropertySerializer)"/> that also
    /// gives the property's attributes (362's graph follower, digital axis and divisions models call it).
    /// </summary>
    public abstract partial class UIModel
    {
        /// <summary>
        /// Exposes a property of a panel model type with attributes.
        /// </summary>
        /// <typeparam name="T">The model type.</typeparam>
        /// <param name="name">The XML name of the property.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="serializer">Writes and reads the values; null to choose one from the default value's type.</param>
        /// <param name="attributes">The property's attributes.</param>
        /// <returns>The symbol.</returns>
        public static PropertySymbol ExposePropertySymbol<T>(string name, object defaultValue, IElementPropertySerializer serializer, PropertySymbolAttributes attributes)
            where T : UIModel
        {
            return new UIModelPropertySymbol(name, typeof(T), defaultValue, serializer, attributes, null);
        }

        /// <summary>
        /// Exposes a field-backed property with its serializer and attributes (371's bridge sensor's shunt gain).
        /// </summary>
        public static PropertySymbol ExposeFieldPropertySymbol<T>(string name, object defaultValue, Func<T, object> getter, Action<T, object> setter, IElementPropertySerializer serializer, PropertySymbolAttributes attributes)
            where T : UIModel
        {
            return new UIModelPropertySymbol(name, typeof(T), defaultValue, serializer, attributes, (m, v) => setter((T)m, v));
        }
    }
}
