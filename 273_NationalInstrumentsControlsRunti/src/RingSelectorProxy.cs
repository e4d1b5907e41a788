using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.PanelRuntime;
using System.Windows;
using NationalInstruments.DataValues;
using Framework = NationalInstruments.ExecutionFramework;
using NationalInstruments.DataTypes;
using System.Globalization;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Represents the Runtime representation of the LabVIEW class RingSelectorProxy 
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("RingSelectorProxy")]
    public class RingSelectorProxy : RingSelectorBaseProxy
    {
        /// <summary>
        /// Type descriptors are read once in Initialize and reused to flatten and unflatten native
        /// array data.
        /// </summary>
        private string _itemsAndValuesTypeDescriptor;
        private string _itemsTypeDescriptor;
        /// <summary>
        /// Custom diagram type for the Items property.
        /// </summary>
        public const string ItemsCustomDiagramTypeId = "RingSelectorProxy_Items";

        /// <summary>
        /// The name of the value property
        /// </summary>
        protected const String ValuePropertyName = "Value";
        /// <summary>
        /// The name of the items property
        /// </summary>
        protected const String ItemsPropertyName = "Items";

        #region Internal/Overrides

        /// <summary>
        /// This method is called when the proxy is created.
        /// </summary>
        /// <param name="host">The host of the proxy.</param>
        /// <param name="control">The control that this proxy wraps in design mode.</param>
        /// <param name="owner">FrontPanelRuntimeOwner associated with the UI object this proxy is represented.</param>
        protected override void Initialize(ICompositionHost host, DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            // The base class must initialize first so that ProxiedObject is available to the lines
            // below.
            base.Initialize(host, control, owner);
            DependencyObject proxiedObject = (DependencyObject) this.ProxiedObject;
            _itemsAndValuesTypeDescriptor = RuntimeAttachedProperties.GetItemsAndValuesProxyTypeDescriptor(proxiedObject);
            _itemsTypeDescriptor = RuntimeAttachedProperties.GetItemsProxyTypeDescriptor(this.ProxiedObject);
        }

        /// <summary>
        /// Sets the value of the <see cref="LVSelector.Value"/> property.
        /// </summary>
        /// <param name="value">The value to set on the <see cref="LVSelector.Value"/></param>
        protected void SetRingSelectorValueProperty<T>(T value)
        {
            // On an HTML panel the value goes through the packed HTML property path, and no WPF
            // setter is invoked.
            if (IsOnHtmlPanel == true)
            {
                SetPackedHtmlValueProperty(ValuePropertyName, value);
            }
            else
            {
                ForceInvokeSetter((Action)(() =>
                {
                    // Value-changed events are suppressed while the value is set, so a
                    // programmatic write does not raise them. With no Owner, the using block gets
                    // null and nothing is suppressed.
                    using (this.Owner?.DisableValueChangedEvents())
                    {
                        ((LVSelector)ProxiedObject).Value = value;
                    }
                }), false, true, nameof(SetRingSelectorValueProperty));
            }
        }

        /// <summary>
        /// Sets the value of the <see cref="LVSelector.Value"/> property. Values are sent through the event queue and cannot be skipped.
        /// </summary>
        /// <param name="value">The value to set on the <see cref="LVSelector.Value"/></param>
        protected void SetRingSelectorValueSignalingProperty<T>(T value)
        {
            if (IsOnHtmlPanel == true)
            {
                // The signaling variant does not suppress value-changed events, so the write
                // raises them like a user change.
                InvokeSetPackedHtmlProperty(ValuePropertyName, value, false);
            }
            else
            {
                ForceInvokeSetter((Action)(() =>
                {
                    ((LVSelector)ProxiedObject).Value = value;
                }), false, true, nameof(SetRingSelectorValueSignalingProperty));
            }
        }

        /// <summary>
        /// Gets the value of the <see cref="LVSelector.Value"/> property.
        /// </summary>
        /// <returns>The value of the the <see cref="LVSelector.Value"/></returns>
        protected T GetRingSelectorValueProperty<T>(DependencyObject proxiedObject)
        {
            if (IsOnHtmlPanel == true)
            {
                return GetHtmlProperty<T>(ValuePropertyName);
            }
            else
            {
                return InvokeGetter((Func<T>)(() =>
                {
                    // A cast that fails throws when the selector's Value is not of type T.
                    return (T)((LVSelector)proxiedObject).Value;
                }));
            }
        }

        /// <summary>
        /// Sets the items of the ring.
        /// </summary>
        /// <param name="value">The pointer to the items to set on the ring</param>
        protected void SetRingSelectorItemsProperty<T>(long value)
        {
            if (IsOnHtmlPanel == true)
            {
                // On HTML the raw pointer is passed on with the items type descriptor; no
                // validation happens on this path.
                InvokeSetPackedHtmlProperty(ItemsPropertyName, _itemsTypeDescriptor, new IntPtr(value), false);
            }
            else
            {
                var executableFunction = (Framework.IDotNetExecutionSupport)Owner.ExecutableFunction;
                // The native array is unflattened and validated on the calling thread, before the
                // UI setter runs. Invalid items therefore throw before the control changes.
                var items = (string[])executableFunction.UnflattenToManagedData(_itemsTypeDescriptor, new IntPtr(value));
                var infos = StringsToSelectorInfo<T>(items);
                InvokeSetter((Action)(() => { 
                        ((LVSelector)ProxiedObject).SelectorInfoItemsSource = infos;
                        // Disabled indexes at or beyond the new item count are dropped so that
                        // they do not refer to items that no longer exist.
                        RemoveOutOfRangeDisabledIndexes(items.Length);
                        // Flags the control so its item/value pairs are refreshed after the item
                        // source changes.
                        RuntimeAttachedProperties.SetLVSelectorsItemsAndValuesRefresh(ProxiedObject, true);
                }), nameof(SetRingSelectorItemsProperty));
            }
        }

        /// <summary>
        /// Gets the items of the ring.
        /// </summary>
        /// <returns>The pointer to the items of the ring</returns> 
        protected long GetRingSelectorItemsProperty(DependencyObject proxiedObject)
        {
            if (IsOnHtmlPanel == true)
            {
                return GetHtmlProperty(ItemsPropertyName, _itemsTypeDescriptor).ToInt64();
            }
            else
            {
                return InvokeGetter((Func<long>)(() =>
                {
                    var executableFunction = (Framework.IDotNetExecutionSupport)Owner.ExecutableFunction;
                    var items = ((LVSelector)ProxiedObject).SelectorInfoItemsSource;
                    var lvItems = ProxyHelper.ConvertSelectorInfoToStrings(items);
                    // Copies the item strings into a native buffer and returns its address as a
                    // long.
                    return executableFunction.CopyToNativeBuffer(_itemsTypeDescriptor,lvItems).ToInt64();
                }));
            }
        }

        /// <summary>Gets or sets the list of items to display in the ring, as well as the corresponding value associated with each item.</summary>
        /// <returns>A Cluster Array of the (item, value) pairs to appear in the ring, and each item's corresponding value.</returns>
        [GetTypeForDynamicPropertySymbol("ItemsAndValues")]
        public Int64 ItemsAndValues
        {
            // The getter returns the address of a native buffer that holds the cluster array of
            // (item, value) pairs.
            get
            {
                if (IsOnHtmlPanel == true)
                {
                    return GetHtmlProperty("ItemsAndValues", _itemsAndValuesTypeDescriptor).ToInt64();
                }
                else
                {
                    return InvokeGetter((Func<Int64>)(() => 
                    {
                        var infoSource = ((LVSelector)ProxiedObject).SelectorInfoItemsSource;
                        var lvItems = ProxyHelper.ConvertSelectorsToStringValueClusterArray(infoSource);
                        var executableFunction = (Framework.IDotNetExecutionSupport)Owner.ExecutableFunction;
                        return executableFunction.CopyToNativeBuffer(_itemsAndValuesTypeDescriptor, lvItems).ToInt64();
                    }));
                }
            }
            set
            {
                if (IsOnHtmlPanel == true)
                {
                    InvokeSetPackedHtmlProperty("ItemsAndValues", _itemsAndValuesTypeDescriptor, new IntPtr(value), false);
                }
                else
                {
                    var selectors = ConvertToSelectorInfo(Owner.ExecutableFunction, new IntPtr(value), _itemsAndValuesTypeDescriptor);
                    // If the input does not unflatten to a list of clusters, the setter returns
                    // and leaves the ring unchanged.
                    if (selectors == null)
                        return;
                    // Validation runs before the UI update, so blank or duplicate entries throw
                    // and leave the ring as it was.
                    ValidateSelectors(selectors);
                    
                    InvokeSetter((Action)(() => {
                        var proxy = (LVSelector)ProxiedObject;
                        proxy.SelectorInfoItemsSource = selectors;
                        // Count() enumerates the array set just above, so the disabled-index limit
                        // matches the new item count.
                        RemoveOutOfRangeDisabledIndexes(selectors.Count());
                        RuntimeAttachedProperties.SetLVSelectorsItemsAndValuesRefresh(proxy, true);
                    }), nameof(ItemsAndValues));
                }
            }
        }

        /// <summary>
        /// Convert an LabVIEW array of clusters to a SelectorInfo[] 
        /// </summary>
        private static SelectorInfo[] ConvertToSelectorInfo(Framework.IPanelExecutable executableFunction, IntPtr input, string type)
        {
            // Each cluster is expected to hold the display string at field 0 and the value at
            // field 1.
            var clusters = ((Framework.IDotNetExecutionSupport)executableFunction).UnflattenToManagedData(type, input) as IList<ICluster>;
            if (clusters == null)
                return null;
            // An empty cluster list gives an empty selector array, not null.
            return clusters.Select(x => new SelectorInfo(x[0], x[1])).ToArray();
        }

        /// <summary>
        /// Convert an LabVIEW array of strings to a SelectorInfo[] 
        /// </summary>
        private static SelectorInfo[] ConvertItemPointerToSelectorInfo<T>(Framework.IPanelExecutable executableFunction, IntPtr input, string type)
        {
            var items = (string[])((Framework.IDotNetExecutionSupport)executableFunction).UnflattenToManagedData(type, input);
            if (items == null)
                return null;
            // Each item's value is its index converted to T. For example, {"a","b"} as double
            // gives values 0.0 and 1.0.
            var selectorList = items.Select((x, index) => new SelectorInfo(x, (T)Convert.ChangeType(index, typeof(T), CultureInfo.InvariantCulture))).ToArray();
            ValidateSelectors(selectorList);
            return selectorList;
        }

        /// <summary>
        /// Throws an error if the input contains invalid selectors
        /// </summary>
        protected static void ValidateSelectors(IEnumerable<SelectorInfo> selectors)
        {
            // Cast fails on a DisplayValue that is not a string.
            var displayValues = (from x in selectors select x.DisplayValue).Cast<string>();
            // Blank items are checked first, so a list that is both blank and duplicated reports
            // the blank-item error.
            if (displayValues.Any(x => string.IsNullOrWhiteSpace(x)))
            {
                throw new NIErrorException(363554);
            }
            if (PanelProxyHelper.ContainsDuplicates(displayValues))
            {
                throw new NIErrorException(363544);
            }
            // Duplicate values are checked last, after item text.
            if (PanelProxyHelper.ContainsDuplicates(from x in selectors select x.Value))
            {
                throw new NIErrorException(363543);
            }
        }

        /// <summary>
        /// Convert an LabVIEW array of strings to a SelectorInfo items 
        /// with values as the index of the item.
        /// </summary>
        protected static IEnumerable<SelectorInfo> StringsToSelectorInfo<T>(String[] input)
        {
            if (input == null)
                return null;
            // Index-based values are unique only if T can hold every index. Convert.ChangeType
            // throws OverflowException for an index past T's range.
            var selectorList = input.Select((x, index) => new SelectorInfo(x, (T)Convert.ChangeType(index, typeof(T), CultureInfo.InvariantCulture))).ToArray();
            ValidateSelectors(selectorList);
            return selectorList;
        }

        #endregion
    }
}
