using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    internal static class ResourceChangeServiceUtilities
    {
        /// <summary>
        /// This method is used to create new bag value and populating it from a SymbolValueDifference.
        /// </summary>
        /// <typeparam name="T"> Type of element in list </typeparam> 
        /// <param name="bag">PropertyBag that is getting updated.</param>
        /// <param name="countTag">Count for the length of the list.</param>
        /// <param name="valueTag0">AttributeTag that is getting populated.</param>
        /// <param name="symbol">The type of symbol that we are accessing</param>
        /// <param name="changeDescriptor">The change descriptor that is changing</param>
        /// <param name="converter">Method that takes the in value and converts it to a string.
        /// Also known as a stringify method.</param>
        /// <param name="markAsChangedIfExport">Added to specify whether properties in the property bag should be marked as changed if
        /// exporting and modifying nxg resource(with 0 or exact resource file representation)</param>
        /// <param name="markAsChangedIfCreate">Added to manually mark body properties as changed in the bag if the resource is being 
        /// created (from a nisyscfg property bag)</param>
        /// <param name="markAsChangedIfModify">Added to specify if the resource is modified</param>
        /// <param name="includeNullElements">Whether null elements of the list are written (false: they are left out).</param>
        public static void UpdateBagFromChangeDescriptorList<T>(PropertyBag bag, AttributeTag countTag, AttributeTag valueTag0,
             DynamicPropertySymbol<IReadOnlyList<T>> symbol, ResourceChangeDescriptor changeDescriptor, Func<T, SysProperty> converter,
            bool markAsChangedIfExport = true,
            bool markAsChangedIfCreate = true,
            bool markAsChangedIfModify = false,
            bool includeNullElements = true)
        {
            // Only one of these three flags can be true for a given change.
            var isExport = changeDescriptor.Mode == ResourceChangeMode.Export;
            var isCreate = changeDescriptor.Mode == ResourceChangeMode.Create;
            var isModify = changeDescriptor.Mode == ResourceChangeMode.Modify;
            // Pull the value from the changeDescriptor (if it exists)
            IReadOnlyList<T> returnedList = changeDescriptor.SymbolChanges.FirstOrDefault(x => x.Symbol == symbol)?.TargetValue as IReadOnlyList<T>;
            if (returnedList == null)
            {
                // Without a change for this symbol, an export falls back to the value held by the content;
                // in all other cases the bag is left untouched.
                var content = changeDescriptor.Content;
                if (!isExport || !content.TryGetValue(symbol, out returnedList))
                    return;
            }
            if (!includeNullElements)
            {
                // The caller leaves null elements out of the bag (the daqmx service's lines without a name).
                returnedList = returnedList.Where(x => x != null).ToList();
            }

            // Update the bag
            if (isExport || isCreate)
            {
                // The count is written only on export or create. On modify only the entries are
                // rewritten, so a list that changes length leaves the stored count unchanged.
                bag.SetProperty(countTag, (uint)returnedList.Count, false);
            }
            // Entries with an index beyond the new count are never cleared.
            for (int i = 0; i < returnedList.Count; i++)
            {
                // We mark the property change as unsaved if it's an export change and it is different than the one in the bag
                bool markAsChanged = false;
                if (markAsChangedIfExport)
                {
                    // An entry missing from the bag is compared as if it held the converted
                    // default(T).
                    markAsChanged = isExport || !(bag.ContainsProperty(valueTag0 + i) ? bag[valueTag0 + i] : converter(default(T))).Equals(converter(returnedList[i]));
                }
                // These flags are checked in order and each later enabled one overwrites the
                // earlier result. With all three set, markAsChanged ends up equal to isModify.
                if (markAsChangedIfCreate)
                {
                    markAsChanged = isCreate;
                }
                if (markAsChangedIfModify)
                {
                    markAsChanged = isModify;
                }
                bag.SetProperty(valueTag0 + i, converter(returnedList[i]), markAsChanged);
            }
        }

        public static void UpdateBagFromChangeDescriptor<T>(PropertyBag bag, AttributeTag tag, DynamicPropertySymbol<T> symbol,
            ResourceChangeDescriptor changeDescriptor, Func<T, SysProperty> converter, bool markAsChanged)
        {
            var targetSymbol = changeDescriptor.SymbolChanges.FirstOrDefault(x => x.Symbol == symbol);
            T targetValue = default(T);
            bool hasTargetValue = false;
            // A null target value, or no change for this symbol, leaves the bag untouched, so this
            // method cannot clear a property.
            if (targetSymbol?.TargetValue != null)
            {
                hasTargetValue = true;
                targetValue = (T)targetSymbol.TargetValue;
            }

            if (hasTargetValue)
                bag.SetProperty(tag, converter(targetValue), markAsChanged);
        }

        /// <summary>
        /// This method is used to populate a symbol from a value in the bag.
        /// </summary>
        /// <typeparam name="T">Type of element in list</typeparam>
        /// <param name="context">Discovery context provided by DiscoveryCreationService</param>
        /// <param name="bag">Bag that is used to create the property symbol.</param>
        /// <param name="valueTag0">AttributeTag for first element in list.</param>
        /// <param name="countTag">AttributeTag for number of element in list.</param>
        /// <param name="symbol">Symbol that is created.</param>
        /// <param name="content">The DiscoveryContent.</param>
        /// <param name="converter">Method that takes the in value and converts it to a string.
        /// Also known as a stringify method.</param>
        public static void UpdateListSymbolFromBag<T>(IDiscoveryModificationContext context, IReadOnlyPropertyBag bag, AttributeTag valueTag0
         , AttributeTag countTag, DynamicPropertySymbol<IReadOnlyList<T>> symbol, ISystemModelContent content,
            Func<SysProperty, T> converter)
        {   // Get the value of the count
            // A missing count reads as 0, which produces an empty list and sets nothing.
            var count = (int)bag.GetPropertyOrDefault(countTag, 0);
            // Create and populate a list to store.
            var conversionList = new List<T>(count);
            for (int i = 0; i < count; i++)
            {
                // Gaps in the bag become default(T) so that indices stay aligned with the count.
                T value = bag.ContainsProperty(valueTag0 + i) ? converter(bag[valueTag0 + i]) : default(T);
                conversionList.Add(value);
            }

            // An empty list is never written, so the content keeps any earlier value.
            if (conversionList.Count > 0)
            {
                // The list is readonly to prevent 1D list manipulation.
                context.SetValue(content, symbol, (IReadOnlyList<T>)conversionList.AsReadOnly());
            }
        }
    }
}
