using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// Extending IDiscoveryModificationContext to include easier use for SystemAPI.
    /// </summary>
    public static class SystemApiModificationServiceContextExtensions
    {
        /// <summary>
        /// Sets the value from Discovery, using the default converter
        /// (i.e. these symbol types can be directly cast to their underlying attribute type)
        /// </summary>
        public static void UpdateSymbolFromBag(this IDiscoveryModificationContext context, IReadOnlyPropertyBag bag, AttributeTag tagId, DynamicPropertySymbol<bool> symbol, ISystemModelContent content)
        {
            // A tag absent from the bag leaves the model value untouched rather than resetting it;
            // the casts throw if the stored type differs.
            if (bag.ContainsProperty(tagId))
                context.SetValue(content, symbol, (bool)bag[tagId]);
        }
        /// <summary>
        /// Sets the value from Discovery, using the default converter
        /// (i.e. these symbol types can be directly cast to their underlying attribute type)
        /// </summary>
        public static void UpdateSymbolFromBag(this IDiscoveryModificationContext context, IReadOnlyPropertyBag bag, AttributeTag tagId, DynamicPropertySymbol<int> symbol, ISystemModelContent content)
        {
            if (bag.ContainsProperty(tagId))
                context.SetValue(content, symbol, (int)bag[tagId]);
        }
        /// <summary>
        /// Sets the value from Discovery, using the default converter
        /// (i.e. these symbol types can be directly cast to their underlying attribute type)
        /// </summary>
        public static void UpdateSymbolFromBag(this IDiscoveryModificationContext context, IReadOnlyPropertyBag bag, AttributeTag tagId, DynamicPropertySymbol<double> symbol, ISystemModelContent content)
        {
            if (bag.ContainsProperty(tagId))
                context.SetValue(content, symbol, (double)bag[tagId]);
        }
        /// <summary>
        /// Sets the value from Discovery, using the default converter
        /// (i.e. these symbol types can be directly cast to their underlying attribute type)
        /// </summary>
        public static void UpdateSymbolFromBag(this IDiscoveryModificationContext context, IReadOnlyPropertyBag bag, AttributeTag tagId, DynamicPropertySymbol<string> symbol, ISystemModelContent content)
        {
            if (bag.ContainsProperty(tagId))
                context.SetValue(content, symbol, (string)bag[tagId]);
        }
        /// <summary>
        /// Sets the value from Discovery, using the default converter
        /// (i.e. these symbol types can be directly cast to their underlying attribute type)
        /// </summary>
        public static void UpdateSymbolFromBag(this IDiscoveryModificationContext context, IReadOnlyPropertyBag bag, AttributeTag tagId, DynamicPropertySymbol<DateTime> symbol, ISystemModelContent content)
        {
            if (bag.ContainsProperty(tagId))
                context.SetValue(content, symbol, (DateTime)bag[tagId]);
        }
        /// <summary>
        /// Sets the value from Discovery, using the custom converter
        /// </summary>
        public static void UpdateSymbolFromBag<T>(this IDiscoveryModificationContext context, IReadOnlyPropertyBag bag, AttributeTag tagId, DynamicPropertySymbol<T> symbol, ISystemModelContent content, Func<SysProperty, T> converter)
        {
            // The converter runs only when the tag is present, so it never sees a missing
            // property.
            if (bag.ContainsProperty(tagId))
                context.SetValue(content, symbol, converter(bag[tagId]));
        }

        /// <summary>
        /// Sets the value from Discovery, using the custom converter
        /// </summary>
        public static void UpdateSymbolFromBag<T>(this IDiscoveryModificationContext context, IReadOnlyPropertyBag bag, AttributeTag valueTag0, AttributeTag countTag, DynamicPropertySymbol<IReadOnlyList<T>> symbol, ISystemModelContent content, Func<SysProperty, T> converter)
        {
            // Elements are read from consecutive tags starting at valueTag0; with count 3 they are
            // valueTag0, valueTag0 + 1 and valueTag0 + 2.
            int count = (int)bag.GetPropertyOrDefault(countTag, 0);
            var values = new List<T>(count);
            for (int i=0; i<count; i++)
            {
                // A gap in the numbered tags becomes default(T), which keeps every later element
                // at its own index.
                var value = bag.ContainsProperty(valueTag0 + i) ? converter(bag[valueTag0 + i]) : default(T);
                values.Add(value);
            }
            // The list is written only when the count tag exists, so a missing count leaves the
            // model list as it was instead of emptying it.
            if (bag.ContainsProperty(countTag))
            {
                context.SetValue(content, symbol, values);
            }
        }

        /// <summary>
        /// Updates the property bag with the changed value (if any) as documented in the resource change descriptor.
        /// </summary>
        /// <param name="bag">The property bag to change.</param>
        /// <param name="tag">The descriptive tag of the property to change.</param>
        /// <param name="symbol">The symbol to pick out from the given symbol changes.</param>
        /// <param name="changeDescriptor">The full resource change descriptor.</param>
        /// <param name="converter">The converter from symbol values to Discovery properties.</param>
        public static void UpdateBagFromChangeDescriptor<T>(this PropertyBag bag, AttributeTag tag, DynamicPropertySymbol<T> symbol, ResourceChangeDescriptor changeDescriptor, Func<T, SysProperty> converter)
        {
            // Values from a full content sync are not marked as changed; only explicit symbol
            // changes are, as decided in the overload below.
            bag.UpdateBagFromChangeDescriptor(tag, symbol, changeDescriptor, converter, markAsChanged: false);
        }

        /// <summary>
        /// Updates the property bag with the changed value (if any) as documented in the resource change descriptor.
        /// </summary>
        /// <param name="bag">The property bag to change.</param>
        /// <param name="tag">The descriptive tag of the property to change.</param>
        /// <param name="symbol">The symbol to pick out from the given symbol changes.</param>
        /// <param name="changeDescriptor">The full resource change descriptor.</param>
        /// <param name="converter">The converter from symbol values to Discovery properties.</param>
        /// <param name="markAsChanged">Defines whether the updated property should be marked as changed.</param>
        public static void UpdateBagFromChangeDescriptor<T>(this PropertyBag bag, AttributeTag tag, DynamicPropertySymbol<T> symbol, ResourceChangeDescriptor changeDescriptor, Func<T, SysProperty> converter, bool markAsChanged)
        {
            // Symbols are matched by reference, so the descriptor must hold the same symbol
            // instance that is passed in.
            var difference = changeDescriptor.SymbolChanges.FirstOrDefault(x=>ReferenceEquals(x.Symbol,symbol));
            T changeValue = default(T);
            bool hasValue = false;
            if (difference?.TargetValue != null)
            {
                hasValue = true;
                changeValue = (T)difference.TargetValue;
                // An explicit target value is always marked as changed, whatever the caller passed
                // for markAsChanged.
                markAsChanged = true;
            }
            else if (changeDescriptor.Mode != ResourceChangeMode.Modify)
            {
                // In explicit change mode the bag is written only for symbols listed in the
                // change, so the other properties keep their discovered values.
                hasValue = changeDescriptor.Content?.TryGetValue(symbol, out changeValue) ?? false;               
            }
            if (hasValue)
            {
                bag.SetProperty(tag, converter(changeValue), markAsChanged);
            }
        }

        /// <summary>
        /// Updates the Property Bag using the given Resource Change Descriptor for discovery update.
        /// </summary>
        /// <param name="bag">The Property bag to change.</param>
        /// <param name="valueTag0">The start tag of the properties to change.</param>
        /// <param name="countTag">The count tag of the properties.</param>
        /// <param name="symbol">The symbol to pick out from the given symbol changes. Should return an IReadOnlyList of type T.</param>
        /// <param name="changeDescriptor">The full resource change descriptor.</param>
        /// <param name="converter">The converter from symbol values to Discovery properties.</param>
        public static void UpdateBagFromChangeDescriptor<T>(
            this PropertyBag bag,
            AttributeTag valueTag0,
            AttributeTag countTag,
            DynamicPropertySymbol<IReadOnlyList<T>> symbol,
            ResourceChangeDescriptor changeDescriptor,
            Func<T, SysProperty> converter,
            bool markAsChanged,
            bool markCountAsChanged)
        {
            var difference = changeDescriptor.SymbolChanges.FirstOrDefault(x=>ReferenceEquals(x.Symbol, symbol));
            IReadOnlyList<T> values = null;
            if (difference?.TargetValue != null)
            {
                values = (IReadOnlyList<T>)difference.TargetValue;
                markAsChanged = true;
                // The count is flagged as changed only when it differs from the bag's count; a
                // missing count tag defaults to the new count and is not flagged.
                markCountAsChanged |= bag.GetPropertyOrDefault(countTag, values.Count) != values.Count;
            }
            else if (changeDescriptor.Mode != ResourceChangeMode.Modify)
            {
                // Content is used here without a null check, unlike the single value overload.
                changeDescriptor.Content.TryGetValue(symbol, out values);
            }

            if (values == null)
            {
                // Nothing is written when no list is found, so the bag keeps its previous elements
                // and count.
                return;
            }

            // When the list gets shorter, the count drops but the higher numbered tags beyond it
            // are left in the bag.
            bag.SetProperty(countTag, (uint)values.Count, markCountAsChanged);
            for (int i = 0; i < values.Count; i++)
            {
                var sysProp = converter(values.ElementAt(i));
                bag.SetProperty(valueTag0 + i, sysProp, markAsChanged);
            }
        }
    }
}
