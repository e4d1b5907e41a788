using System;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using ResourceChangeMode = NationalInstruments.SystemManagement.ResourceChangeMode;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// Provides extension methods for the <see cref="IDiscoveryModificationHelper"/>.
    /// </summary>
    public static class SystemApiModificationServiceHelperExtensions
    {
        /// <summary>
        /// Conditionally updates the bool symbol from the bag.
        /// </summary>
        /// <remarks>
        /// Does not validate the tagId against the symbol.
        /// </remarks>
        /// <param name="helper">The IDiscoveryModificationHelper instance.</param>
        /// <param name="bag">The IReadOnlyPropertyBag instance to read from.</param>
        /// <param name="tagId">The attribute tag to conditionally lookup.</param>
        /// <param name="symbol">The symbol to be updated.</param>
        /// <param name="content">The implementing ISystemModelContent instance.</param>
        public static void UpdateSymbolFromBag(this IDiscoveryModificationHelper helper,
            IReadOnlyPropertyBag bag,
            AttributeTag tagId,
            DynamicPropertySymbol<bool> symbol,
            ISystemModelContent content)
        {
            // A missing tag leaves the symbol at its current value rather than resetting it, so
            // callers can apply a partial bag.
            if (bag.ContainsProperty(tagId))
            {
                // The explicit cast relies on the bag entry converting to bool and throws if it
                // does not; the tag is not checked against the symbol's type first.
                helper.SetValue(content, symbol, (bool)bag[tagId]);
            }
        }

        /// <summary>
        /// Conditionally updates the int symbol from the bag.
        /// </summary>
        /// <remarks>
        /// Does not validate the tagId against the symbol.
        /// </remarks>
        /// <param name="helper">The IDiscoveryModificationHelper instance.</param>
        /// <param name="bag">The IReadOnlyPropertyBag instance to read from.</param>
        /// <param name="tagId">The attribute tag to conditionally lookup.</param>
        /// <param name="symbol">The symbol to be updated.</param>
        /// <param name="content">The implementing ISystemModelContent instance.</param>
        public static void UpdateSymbolFromBag(this IDiscoveryModificationHelper helper,
            IReadOnlyPropertyBag bag,
            AttributeTag tagId,
            DynamicPropertySymbol<int> symbol,
            ISystemModelContent content)
        {
            if (bag.ContainsProperty(tagId))
            {
                // As with the bool overload, the cast throws if the bag entry does not convert to
                // int.
                helper.SetValue(content, symbol, (int)bag[tagId]);
            }
        }

        /// <summary>
        /// Conditionally updates the double symbol from the bag.
        /// </summary>
        /// <remarks>
        /// Does not validate the tagId against the symbol.
        /// </remarks>
        /// <param name="helper">The IDiscoveryModificationHelper instance.</param>
        /// <param name="bag">The IReadOnlyPropertyBag instance to read from.</param>
        /// <param name="tagId">The attribute tag to conditionally lookup.</param>
        /// <param name="symbol">The symbol to be updated.</param>
        /// <param name="content">The implementing ISystemModelContent instance.</param>
        public static void UpdateSymbolFromBag(this IDiscoveryModificationHelper helper,
            IReadOnlyPropertyBag bag,
            AttributeTag tagId,
            DynamicPropertySymbol<double> symbol,
            ISystemModelContent content)
        {
            if (bag.ContainsProperty(tagId))
            {
                // The cast throws if the bag entry does not convert to double.
                helper.SetValue(content, symbol, (double)bag[tagId]);
            }
        }

        /// <summary>
        /// Conditionally updates the string symbol from the bag.
        /// </summary>
        /// <remarks>
        /// Does not validate the tagId against the symbol.
        /// </remarks>
        /// <param name="helper">The IDiscoveryModificationHelper instance.</param>
        /// <param name="bag">The IReadOnlyPropertyBag instance to read from.</param>
        /// <param name="tagId">The attribute tag to conditionally lookup.</param>
        /// <param name="symbol">The symbol to be updated.</param>
        /// <param name="content">The implementing ISystemModelContent instance.</param>
        public static void UpdateSymbolFromBag(this IDiscoveryModificationHelper helper,
            IReadOnlyPropertyBag bag,
            AttributeTag tagId,
            DynamicPropertySymbol<string> symbol,
            ISystemModelContent content)
        {
            if (bag.ContainsProperty(tagId))
            {
                // The cast throws if the bag entry does not convert to string.
                helper.SetValue(content, symbol, (string)bag[tagId]);
            }
        }

        /// <summary>
        /// Conditionally updates the DateTime symbol from the bag.
        /// </summary>
        /// <remarks>
        /// Does not validate the tagId against the symbol.
        /// </remarks>
        /// <param name="helper">The IDiscoveryModificationHelper instance.</param>
        /// <param name="bag">The IReadOnlyPropertyBag instance to read from.</param>
        /// <param name="tagId">The attribute tag to conditionally lookup.</param>
        /// <param name="symbol">The symbol to be updated.</param>
        /// <param name="content">The implementing ISystemModelContent instance.</param>
        public static void UpdateSymbolFromBag(this IDiscoveryModificationHelper helper,
            IReadOnlyPropertyBag bag,
            AttributeTag tagId,
            DynamicPropertySymbol<DateTime> symbol,
            ISystemModelContent content)
        {
            if (bag.ContainsProperty(tagId))
            {
                // The cast throws if the bag entry does not convert to DateTime.
                helper.SetValue(content, symbol, (DateTime)bag[tagId]);
            }
        }

        /// <summary>
        /// Conditionally updates the symbol from the bag using a converter.
        /// </summary>
        /// <remarks>
        /// Does not validate the tagId against the symbol.
        /// </remarks>
        /// <typeparam name="T">The symbol value type.</typeparam>
        /// <param name="helper">The IDiscoveryModificationHelper instance.</param>
        /// <param name="bag">The IReadOnlyPropertyBag instance to read from.</param>
        /// <param name="tagId">The attribute tag to conditionally lookup.</param>
        /// <param name="symbol">The symbol to be updated.</param>
        /// <param name="content">The implementing ISystemModelContent instance.</param>
        /// <param name="converter">A function that converts the <see cref="AttributeTag"/> value to the symbol value.</param>
        public static void UpdateSymbolFromBag<T>(this IDiscoveryModificationHelper helper,
            IReadOnlyPropertyBag bag,
            AttributeTag tagId,
            DynamicPropertySymbol<T> symbol,
            ISystemModelContent content,
            Func<SysProperty, T> converter)
        {
            if (bag.ContainsProperty(tagId))
            {
                // The converter receives the raw SysProperty and runs only when the tag is
                // present, so it never sees a missing tag. Any exception it throws propagates to
                // the caller.
                helper.SetValue(content, symbol, converter(bag[tagId]));
            }
        }

        /// <summary>
        /// Updates the bag from the <see cref="ResourceChangeDescriptor"/>, optionlly marking the value as changed.
        /// </summary>
        /// <remarks>
        /// For non-writeable symbols that may change, use ResourceChangeDescriptor.GetReadOnlyProperyValue.
        /// </remarks>
        /// <typeparam name="T"></typeparam>
        /// <param name="bag">The PropertyBag instance to update.</param>
        /// <param name="tag">The AttributeTag to update.</param>
        /// <param name="symbol">The DynamicPropertySymbol to lookup the value from the ResourceChangeDescriptor.</param>
        /// <param name="changeDescriptor">The ResourceChangeDescriptor.</param>
        /// <param name="converter">A function that converts the value to the SysProperty instance.</param>
        public static void UpdateBagFromChangeDescriptor<T>(this PropertyBag bag,
                                                            AttributeTag tag,
                                                            DynamicPropertySymbol<T> symbol,
                                                            ResourceChangeDescriptor changeDescriptor,
                                                            Func<T, SysProperty> converter)
        {
            // Passes false, so the property is flagged as changed only when the descriptor carries
            // a pending target value for this symbol.
            UpdateBagFromChangeDescriptor(bag, tag, symbol, changeDescriptor, converter, false);
        }

        /// <summary>
        /// Updates the bag from the <see cref="ResourceChangeDescriptor"/>, optionlly marking the value as changed.
        /// </summary>
        /// <remarks>
        /// For non-writeable symbols that may change, use ResourceChangeDescriptor.GetReadOnlyProperyValue.
        /// </remarks>
        /// <typeparam name="T"></typeparam>
        /// <param name="bag">The PropertyBag instance to update.</param>
        /// <param name="tag">The AttributeTag to update.</param>
        /// <param name="symbol">The DynamicPropertySymbol to lookup the value from the ResourceChangeDescriptor.</param>
        /// <param name="changeDescriptor">The ResourceChangeDescriptor.</param>
        /// <param name="converter">A function that converts the value to the SysProperty instance.</param>
        /// <param name="markAsChanged">True to mark the SysProperty as changed.</param>
        public static void UpdateBagFromChangeDescriptor<T>(this PropertyBag bag,
                                                            AttributeTag tag,
                                                            DynamicPropertySymbol<T> symbol,
                                                            ResourceChangeDescriptor changeDescriptor,
                                                            Func<T, SysProperty> converter,
                                                            bool markAsChanged)
        {
            // Only the first change entry whose symbol matches is used; if the descriptor holds
            // several for the same symbol, the later ones are ignored.
            var symbolValueDifference = changeDescriptor.SymbolChanges.FirstOrDefault(x => x.Symbol == symbol);
            T newValue = default(T);
            var hasNewValue = false;

            // A change entry with a null TargetValue counts as no change, so the code falls back
            // to the content's current value rather than writing null into the bag.
            if (symbolValueDifference != null && symbolValueDifference.TargetValue != null)
            {
                hasNewValue = true;
                // The cast throws InvalidCastException if the stored target value is not of type
                // T; no conversion is attempted before the converter runs.
                newValue = (T)symbolValueDifference.TargetValue;
                // A pending target value always marks the bag property as changed, overriding the
                // caller's markAsChanged argument, so the write is reported even when the caller
                // passed false.
                markAsChanged = true;
            }
            else if (changeDescriptor.Mode != ResourceChangeMode.RemoveProperty)
            {
                // When the property is being removed, the content's value is deliberately not
                // copied back, so the bag keeps whatever it held. A null Content, or a symbol the
                // content does not hold, leaves hasNewValue false and the bag untouched.
                hasNewValue = changeDescriptor.Content?.TryGetValue(symbol, out newValue) ?? false;
            }

            // The bag is written only when a value was found. An absent value never clears or
            // resets the bag entry, and the converter is not called at all in that case.
            if (hasNewValue)
            {
                // The converter can receive default(T) only if TryGetValue reports success with
                // that value; markAsChanged is the caller's flag here unless a target value forced
                // it to true above.
                bag.SetProperty(tag, converter(newValue), markAsChanged);
            }
        }
    }
}
