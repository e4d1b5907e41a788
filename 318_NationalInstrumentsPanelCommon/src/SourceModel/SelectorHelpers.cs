using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted;
using UniqueNameHelpers = NationalInstruments.Core.UniqueNameHelpers;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Defines common actions for the Enum and IntegerEnum Selector Model helper class.
    /// </summary>
    public static class SelectorHelpers
    {
        /// <summary>
        /// One converter factory, instantiated per (new type, old type) pair on demand, backs every
        /// value conversion in this class.
        /// </summary>
        static private readonly IGenericMaker<Func<object, object>> _convertMaker = GenericMemberUtility.CreateMethodMaker<object, object>(
                 () => ConvertValue<object, object>(null));

        /// <summary>
        /// Created lazily on the first call to GetSelectorControlOperations and then reused.
        /// </summary>
        private static IGenericMaker<Func<ISelectorNumericOperations>> _selectorNumericsOperationsMaker;

        /// <summary>
        /// Gets a list of all of the valid Enum types.
        /// </summary>
        public static readonly IList<ValriTor> ValidEnumTypes = new List<ValriTor>
        {
            SolvaNia.UInt32,
            SolvaNia.UInt16,
            SolvaNia.UInt8
        };        

        #region Enumeration Type Generation 

        /// <summary>
        /// Generates a new enum based on the parameter  SelectorInfos ordered position in the list.
        /// This does not retain permanent enum's each time new types are created.
        /// </summary>
        /// <param name="enumModel">The enum model whose refreshed type to find.</param>
        /// <returns>The refreshed type.</returns>
        public static ValriTor RegenerateEnumType(IEnumSelectorModel enumModel)
        {
            return RegenerateEnumType(enumModel, null);
        }

        /// <summary>
        /// Generates a new enum based on the parameter  SelectorInfos ordered position in the list.
        /// </summary>
        /// <param name="originalType">The original typedef used, if available.</param>
        /// <param name="enumModel">
        /// The enum model whose refreshed type to find.  This is used to create a unique Type name.
        /// </param>
        /// <returns>The refreshed type.</returns>
        public static ValriTor RegenerateEnumType(IEnumSelectorModel enumModel, ValriTor? originalType)
        {
            // Enumerations are unwrapped to their underlying integer type so the rebuilt enum is
            // defined over a plain integer.
            ValriTor typeValue = enumModel.ValueType;
            if (originalType.HasValue && originalType.Value.IsEnumeration())
            {
                // A supplied typedef that is an enumeration takes precedence over the model's
                // current value type.
                typeValue = originalType.Value.GetDataType();
            }
            else if (typeValue.IsEnumeration())
            {
                typeValue = typeValue.GetDataType();
            }
            var enumBuilder = typeValue.DefineEnumeration();
            foreach (var selectorInfoValue in enumModel.SelectorInfos)
            {
                // Every value is forced through uint, so a negative or non-integral value throws
                // here instead of producing a member.
                var enumInfo = (uint)Convert.ChangeType(selectorInfoValue.Value, typeof(uint), CultureInfo.InvariantCulture);                
                // Member names come from DisplayValue, in SelectorInfos order; two items with the
                // same display text give two members with one name.
                enumBuilder.DefineEnumerationMember(selectorInfoValue.DisplayValue.ToString(), enumInfo);
            }
            
            var newType = enumBuilder.CreateType();
            // The new enumeration is wrapped as a typedef only when the model's qualified source
            // requires it.
            return (enumModel as IQualifiedSource).MakeTypedefIfNeeded(newType);
        }

        /// <summary>
        /// This function validates a new type and returns that type if it is a valid enumerated type.
        /// Otherwise, it returns ValriTor.Unset.  The affiliated model will generate an error based on
        /// enumModel.ValueType returning ValriTor.Unset.
        /// </summary>
        /// <param name="oldType">Ignore this.</param>
        /// <param name="enumModel">The Enum model that has the parameter SelectorInfos.</param>
        /// <param name="valueType">The user defined new Enum type to be redefined.</param>
        /// <returns>Returns the regenerated enum type based on the numeric value that is being used.</returns>
        public static ValriTor ConvertEnumType(IEnumSelectorModel enumModel, ValriTor oldType, ValriTor valueType)
        {
            // This result is never read; only ValidEnumTypes decides the outcome.
            var runtimeEnumType = valueType.ValriTorToRuntimeType();

            // Only UInt32, UInt16 and UInt8 are accepted, and the comparison is against the exact
            // type, so an enumeration over one of these returns Unset.
            if (ValidEnumTypes.Contains(valueType))
            {
                var enumBuilder = valueType.DefineEnumeration();
                foreach (var selectorInfoValue in enumModel.SelectorInfos)
                {
                    var enumInfo = (uint)Convert.ChangeType(selectorInfoValue.Value, typeof(uint), CultureInfo.InvariantCulture);
                    enumBuilder.DefineEnumerationMember(selectorInfoValue.DisplayValue.ToString(), enumInfo);
                }
                var newType = enumBuilder.CreateType();
                return newType;
            }
            else
            {
                // Unset is the signal the owning model turns into an error.
                return ValriTor.Unset;
            }
        }

        /// <summary>
        /// This method converts at the SelectorInfo level instead of at the UpdateDataType level.
        /// </summary>
        /// <param name="selectorModel">The selector model whose SelectorInfos are updated.</param>
        /// <param name="newType">The new value type.</param>
        public static void UpdateSelectorInfosDataType(ISelectorModel selectorModel, ValriTor newType)
        {
            // List boxes keep their items as they are when the value type changes.
            if (selectorModel is IListBoxSelectorModel)
            {
                return;
            }

            // A snapshot is taken so the indexes below stay fixed while items are removed from the
            // model.
            var enumInfos = selectorModel.SelectorInfos.ToList();

            ulong maximumSelectorInfos = (ulong)enumInfos.Count;

            if (newType.IsInteger())
            {
                // The span of the integer type bounds the item count, for example UInt8 gives 255
                // - 0 = 255.
                maximumSelectorInfos = (ulong)(newType.RangeMax() - newType.RangeMin());
                maximumSelectorInfos = Math.Min(maximumSelectorInfos, (ulong) enumInfos.Count);                
            }
            // Extra items must be removed before the loop, because the loop bound is read from the
            // model after removal.
            RemoveExtraInfoItems(enumInfos, selectorModel, maximumSelectorInfos);

            // This must be converted to the base type.  Otherwise, there are issues when saving the control
            // and conversion issues when reopenning the file.
            if (newType.IsEnumeration())
            {
                // Items store the base numeric type, not the enumeration.
                newType = newType.GetDataType();
            }

            // The count is taken after removal; it is only valid as an index bound while the items
            // left are the first ones in the snapshot.
            int selectorInfoCount = selectorModel.SelectorInfos.Count();
            for (int infoIndex = 0; infoIndex < selectorInfoCount; infoIndex++)
            {
                var selectorInfo = enumInfos[infoIndex];
                selectorInfo.ValueType = newType;

                if (selectorInfo.ValueType.IsNumeric())
                {
                    // A numeric value is converted from its current runtime type into the new
                    // numeric type.
                    var convert = _convertMaker.Make(newType.ValriTorToRuntimeType(), selectorInfo.Value.GetType());
                    selectorInfo.Value = convert((object) selectorInfo.Value);

                }
                else
                {
                    // Combo boxes keep their string values; other selectors are renumbered by
                    // position, so item 2 gets the value 2.
                    if (!(selectorModel is IComboBoxSelectorModel))
                    {
                        var convertIndex = _convertMaker.Make(newType.ValriTorToRuntimeType(), typeof(int));
                        selectorInfo.Value = convertIndex(infoIndex);
                    }
                }
            }
        }

        /// <summary>
        /// If the number of SelectorInfos > max possible values, 
        /// this function will remove the extra items while keeping the original list order.
        /// </summary>
        /// <param name="selectorInfos">The original list of SelectorInfos.</param>
        /// <param name="selectorModel">The SelectorModel owner of the SelectorInfos.</param>
        /// <param name="maximumAllowedValues">Maximum amount of values based on the SelectorModel value type.</param>
        public static void RemoveExtraInfoItems(IEnumerable<ISelectorInfoModel> selectorInfos,
                                                     ISelectorModel selectorModel,
                                                      ulong maximumAllowedValues)
        {
            var selectorInfosToRemove = new List<ISelectorInfoModel>();

            ulong itemsAdded = 0;
            foreach (var info in selectorInfos)
            {
                // The post-increment compares the count before this item, so maximumAllowedValues
                // + 1 items are kept, for example a max of 2 keeps three items.
                if (itemsAdded++ > maximumAllowedValues)
                {
                    selectorInfosToRemove.Add(info);
                }
            }

            //the RemoveSelectorInfo removes the item as list order is adjusted.
            //Reversing it retains the permanence of the list order.
            selectorInfosToRemove.Reverse();
            // The items are removed in reverse order so that each removal leaves the positions of
            // the items still waiting to be removed unchanged.
            selectorModel.RemoveSelectorInfos(selectorInfosToRemove);
        }

        /// <summary>
        /// This function	conserves most of the SelectorInfos existing features and only converts the value.
        /// </summary>
        /// <param name="toConvert"> The SelectorInfos object to convert to the new types.</param>
        /// <param name="selectorModel"> The selector control that owns the SelectorInfos.</param>
        /// <param name="infoIndex"> The list order for the current info.</param>
        /// <returns>An updated SelectorInfo.</returns>
        public static ISelectorInfoModel ConvertSelectorInfo(ISelectorInfoModel toConvert,
                                                            ISelectorModel selectorModel,
                                                            int infoIndex)
        {
            // List box items are returned unchanged instead of being rebuilt.
            if (selectorModel is IListBoxSelectorModel)
            {
                return toConvert;
            }            

            // A new info is built from the owner's value type; only display text, override and
            // IsEnabled carry over.
            var selectorValueType = selectorModel.ValueType;
            if (selectorValueType.IsEnumeration())
            {
                selectorValueType = selectorValueType.GetDataType();
            }

            var info = selectorModel.CreateInfoModel();
            info.ValueType = selectorValueType;
            info.DisplayValue = toConvert.DisplayValue;
            info.DisplayValueOverride = toConvert.DisplayValueOverride;
            if (toConvert is ISelectorInfoControlModel && info is ISelectorInfoControlModel)
            {
                (info as ISelectorInfoControlModel).IsEnabled =
                    (toConvert as ISelectorInfoControlModel).IsEnabled;
            }

            if (selectorModel is IComboBoxSelectorModel)
            {
                // For combo boxes the value is the display text.
                info.DisplayValue = info.Value = toConvert.DisplayValue;
            }
            else if (toConvert.ValueType.IsNumeric())
            {
                var convert = _convertMaker.Make(selectorValueType.ValriTorToRuntimeType(), toConvert.Value.GetType());

                if (info is IEnumSelectorInfoModel)
                {
                    // An enum item's value is its position, so a transferred list is renumbered 0,
                    // 1, 2 and so on.
                    info.Value = _convertMaker.Make(selectorValueType.ValriTorToRuntimeType(), typeof(int))(infoIndex);
                }
                else
                {
                    info.Value = convert(toConvert.Value);                
                }
            }
            else
            {
                //When the DisplayValue and the Value types are different (i.e. string to double), 
                //just convert to the ValueType numeric.
                var convert = _convertMaker.Make(selectorValueType.ValriTorToRuntimeType(), typeof(int));
                // A non-numeric source value is replaced by the item's position, converted to the
                // owner's value type.
                info.Value = convert(infoIndex);
            }
            return info;
        }

        /// <summary>
        /// Helper function to convert value based on types.
        /// </summary>
        /// <param name="oldValue">The old value.</param>
        /// <typeparam name="TNewValue">New value type.</typeparam>
        /// <typeparam name="TOldValue">Old value type.</typeparam>
        /// <returns>Converted value.</returns>
        private static object ConvertValue<TNewValue, TOldValue>(TOldValue oldValue)
        {
            TNewValue newValue;
            // The success flag is ignored; a failed conversion returns default(TNewValue), for
            // example 0 for a number.
            DataTypeDescriptors.GetConverter<TOldValue, TNewValue>().TryConvert(oldValue, out newValue);
            return newValue;
        }

        /// <summary>
        /// Helper function to get the proper ISelectorNumericOperations type given a NI type.
        /// </summary>
        /// <param name="type">Selector NI type.</param>
        /// <returns>Selector numeric operations.</returns>
        public static ISelectorNumericOperations GetSelectorControlOperations(this ValriTor type)
        {
            var mappedType = type.ValriTorToRuntimeType();

            if (mappedType == typeof(string))
            {
                // String-valued selectors get int operations.
                return new SelectorNumericOperations<int, Int32Descriptor>();
            }
            if (mappedType.IsArray)
            {
                // Array types use the operations of their element type.
                mappedType = mappedType.GetElementType();
            }

            if (_selectorNumericsOperationsMaker == null)
            {
                _selectorNumericsOperationsMaker = GenericMemberUtility.CreateTypeMaker<ISelectorNumericOperations>(
                    typeof(SelectorNumericOperations<,>));
            }
            // This yields null when the element type does not meet the SelectorNumericOperations
            // constraints; the guard below reports that case.
            var newMethod = _selectorNumericsOperationsMaker.Make(mappedType);

            newMethod.GuardValue("TValue").Satisfies(
            newMethod != null,
                "Data type {0} does not support required numeric operations for {1}.",
                mappedType,
                "Selector Edit Items");
            Log.Assert(4195753985, newMethod != null, "TODO: Replace this with a real assert message! No assert message existed here when replacing Debug.Assert() to Log.Assert().");

            return newMethod();
        }

        /// <summary>
        /// Gets a new unique string DisplayValue.
        /// </summary>        
        /// <param name="infoItems">The enumerable list of SelectorInfos.</param>
        /// <param name="baseValue">Base display value to append to.</param>
        /// <param name="isRadioButtonGroup">Check if RadioButtonGroup is used.</param>
        /// <returns>Unique string name.</returns>
        public static string GetNextUniqueDisplayValue(
            IEnumerable<ISelectorInfoModel> infoItems,
            string baseValue,
            bool isRadioButtonGroup)
        {
            var uniqueNames = new List<string>();
            // Radio button groups compare the override text because that is what they show. Both
            // fields are cast to string, so a non-string value throws.
            infoItems.ForEach(
                item => uniqueNames.Add((string)(isRadioButtonGroup ? item.DisplayValueOverride : item.DisplayValue))
            );

            return UniqueNameHelpers.CreateUniqueName(uniqueNames, baseValue);
        }

        /// <summary>
        /// Returns a value not yet used by the selector's items. Combo boxes get a unique string,
        /// rings a unique number, and any other selector gets baseValue back.
        /// </summary>
        public static object GetNextUniqueValue(ISelectorModel selectorModel, 
            object baseValue, 
            ISelectorNumericOperations ops)
        {
            if (selectorModel is IComboBoxSelectorModel)
            {
                var uniqueValues = new List<string>();
                selectorModel.SelectorInfos.ForEach(
                    item => uniqueValues.Add((string)item.Value));

                return UniqueNameHelpers.CreateUniqueName(uniqueValues, (string)baseValue);
            }
            if (selectorModel is IRingSelectorModel)
            {
                // The values are copied so that the search loop below compares against a fixed
                // set.
                object[] uniqueValues = new object[selectorModel.SelectorInfos.Count()];
                int index = 0;
                selectorModel.SelectorInfos.ForEach(item => uniqueValues[index++] = item.Value);

                object uniqueNumber = baseValue; 

                bool isRepeating = true;

                ValriTor type = selectorModel.ValueType;

                // The search wraps within the full range of the selector's value type.
                IRange range = NumericRangeHelpers.GetMaximumRange(type, false);

                var maxValueReached = range.GetMaximum();
                while (isRepeating)
                {
                    isRepeating = false;
                    if (uniqueValues.Any(value => ops.Compare(uniqueNumber, value) == 0))
                    {
                        isRepeating = true;

                        // When the search reaches the maximum it wraps to the minimum instead of
                        // overflowing.
                        if (uniqueNumber.Equals(maxValueReached))
                        {
                            uniqueNumber = range.GetMinimum();
                        }
                        else
                        {
                            uniqueNumber = ops.Increment(uniqueNumber);
                        }
                        
                        // Having come back round to baseValue means every value is taken, so
                        // baseValue is returned even though it is already used.
                        if (uniqueNumber.Equals(baseValue))
                        {
                            return baseValue;  // No incremented number created.                    
                        }
                    }
                }

                return uniqueNumber;
            }

            return baseValue;
        }

        #endregion

        /// <summary>
        /// Replaces the destination's items with converted copies of the source's, then rebuilds
        /// the enum type from the new items.
        /// </summary>
        public static void TransferSelectorInfoComponents(ISelectorModel sourceSelector, ISelectorModel destinationSelector)
        {
            if (sourceSelector != null && destinationSelector != null)
            {
                // Clearing first leaves only the converted items, each converted at its own index.
                destinationSelector.ClearSelectorInfos();
                int selectorInfoIndex = 0;
                foreach (var oldEnumInfo in sourceSelector.SelectorInfos)
                {
                    destinationSelector.AddSelectorInfo(ConvertSelectorInfo(oldEnumInfo, destinationSelector, selectorInfoIndex));
                    selectorInfoIndex++;
                }
                var enumModel = destinationSelector as IEnumSelectorModel;
                if (enumModel != null)
                {
                    // The enum type is rebuilt from the new items only after all of them are in
                    // place.
                    var newDataType = SelectorHelpers.RegenerateEnumType(enumModel);
                    enumModel.UpdateDataType(enumModel, newDataType);
                }
            }
        }
    }
}
