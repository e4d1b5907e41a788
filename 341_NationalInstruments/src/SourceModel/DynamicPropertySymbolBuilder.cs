using System;

using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Defines an interface for building a DynamicPropertySymbol. This class is abstract, so it may easily be extended
    /// while keeping the API public.
    /// </summary>
    /// <typeparam name="T">The type of the dynamic property, which is used as the type of the default value.</typeparam>
    public abstract class DynamicPropertySymbolBuilder<T>
    {
        /// <summary>
        /// Called to create a symbol with the specified options.
        /// </summary>
        /// <returns>Dynamic property symbol with specified options.</returns>
        public abstract DynamicPropertySymbol<T> ToSymbol();

        /// <summary>
        /// Sets the display name.
        /// </summary>
        /// <param name="displayName">The display name for the symbol. Pass null to use the name of symbol instead.</param>
        /// <returns>Self, to allow chaining calls.</returns>
        public abstract DynamicPropertySymbolBuilder<T> WithDisplayName(string displayName);

        /// <summary>
        /// Sets the default value. This also enables the <see cref="DynamicPropertySymbolAttributes.ProvidesDefaultValue"/>
        ///  attribute, which requires that some service query registered for DynamicPropertyDefaultValueService be available in order to get a reasonable default value.
        /// </summary>
        /// <param name="defaultValue">The default value for the dynamic property symbol.</param>
        /// <returns>Self, to allow chaining calls.</returns>
        /// <remarks>
        /// Setting this only sets the default value for this symbol, but will not override any services
        /// that may be hooked up to IEditingEnvironment through DynamicPropertyDefaultValueService.
        /// If DynamicPropertySymbolAttributes.ProvidesDefaultValue is not also provided, this does not prevent GetValueOrDefault from returning
        /// a non-default value if runtime data has been registered through the DynamicPropertyDefaultValueService.
        /// </remarks>
        public abstract DynamicPropertySymbolBuilder<T> WithDefaultValue(T defaultValue);

        /// <summary>
        /// Sets the serializer.
        /// </summary>
        /// <param name="serializer">The serializer, or null to not use a serializer.</param>
        /// <returns>Self, to allow chaining calls.</returns>
        public abstract DynamicPropertySymbolBuilder<T> WithSerializer(IElementPropertySerializer serializer);

        /// <summary>
        /// Specifies that this symbol is sealed.
        /// </summary>
        /// <returns>Self, to allow chaining calls.</returns>
        public abstract DynamicPropertySymbolBuilder<T> AsSealed();

        /// <summary>
        /// Specifies that this symbol is non-semantic.
        /// </summary>
        /// <returns>Self, to allow chaining calls.</returns>
        public abstract DynamicPropertySymbolBuilder<T> AsNonSemantic();

        /// <summary>
        /// Specifies that this symbol is non-persistent.
        /// </summary>
        /// <returns>Self, to allow chaining calls.</returns>
        public abstract DynamicPropertySymbolBuilder<T> AsNonPersistent();

        /// <summary>
        /// Specifies that this symbol is non-copyable.
        /// </summary>
        /// <returns>Self, to allow chaining calls.</returns>
        public abstract DynamicPropertySymbolBuilder<T> AsNonCopyable();

        /// <summary>
        /// Sets the observer.
        /// </summary>
        /// <param name="observer">The observer.</param>
        /// <returns>Self, to allow chaining calls.</returns>
        public abstract DynamicPropertySymbolBuilder<T> WithObserver(ISystemModelPropertyObserver observer);

        /// <summary>
        /// Sets the equality comparer.
        /// </summary>
        /// <param name="equalityComparer">Value equality comparer.</param>
        /// <returns>Self, to allow chaining calls.</returns>
        public abstract DynamicPropertySymbolBuilder<T> WithEqualityComparer(System.Collections.IEqualityComparer equalityComparer);

        /// <summary>
        /// Sets the property attributes.
        /// </summary>
        /// <param name="propertyAttributes">The property attributes for the symbol.</param>
        /// <returns>Self, to allow chaining calls</returns>
        public abstract DynamicPropertySymbolBuilder<T> WithPropertyAttributes(PropertySymbolAttributes propertyAttributes);

        /// <summary>
        /// Adds a custom once-per-build step to be executed when the symbol is built.
        /// </summary>
        /// <param name="customBuildStep">The action to execute.</param>
        /// <returns>Self, to allow chaining calls</returns>
        public abstract DynamicPropertySymbolBuilder<T> WithPostBuildAction(Action<DynamicPropertySymbol<T>> customBuildStep);
    }
}
