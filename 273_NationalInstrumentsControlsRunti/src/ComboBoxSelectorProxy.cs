using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// A proxy class for the <see cref="ComboBoxSelector"/> class.
    /// </summary>
    [HasLocalizableResources("ComboBoxSelectorProxy")]
    public class ComboBoxSelectorProxy : SelectorProxy
    {
        /// <summary>
        /// Both descriptors are read once in Initialize and reused by every getter and setter, so
        /// they describe the native layout the diagram expects for this control.
        /// </summary>
        private string _itemsAndValuesTypeDescriptor;
        private string _itemTypeDescriptor;

        /// <summary>
        /// The diagram type ID of the Items property.
        /// </summary>
        public const string ItemsCustomDiagramTypeId = "ComboBoxSelectorProxy_Items";

        /// <summary>
        /// The diagram type ID of the ItemsAndValues property.
        /// </summary>
        public const string ItemsAndValuesCustomDiagramTypeId = "ComboBoxSelectorProxy_ItemsAndValues";

        /// <inheritdoc />
        protected override void Initialize(Composition.ICompositionHost host, System.Windows.DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            base.Initialize(host, control, owner);
            // Initialize runs base.Initialize first because ProxiedObject is only available after
            // the base has attached the control.
            _itemsAndValuesTypeDescriptor = RuntimeAttachedProperties.GetItemsAndValuesProxyTypeDescriptor(ProxiedObject);
            _itemTypeDescriptor = RuntimeAttachedProperties.GetItemsProxyTypeDescriptor(ProxiedObject);
        }

        /// <summary>
        /// Gets or sets the data values of the <see cref="ComboBoxSelector"/>.
        /// </summary>
        [CustomDiagramTypeId(ItemsCustomDiagramTypeId)]
        public long Items
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() =>
                {
                    // The items are the selectors' display strings (set below as both value and display value).
                    var items = ProxyHelper.ConvertSelectorInfoToStrings(((LVSelector) ProxiedObject).SelectorInfoItemsSource);
                    return ((IDotNetExecutionSupport) Owner.ExecutableFunction).CopyToNativeBuffer(
                        _itemTypeDescriptor, items).ToInt64();
                });
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                // Unflattening happens on the calling thread before InvokeSetter, so a malformed
                // buffer fails before the control is touched.
                var items = (string[]) ((IDotNetExecutionSupport) Owner.ExecutableFunction)
                    .UnflattenToManagedData(_itemTypeDescriptor, new IntPtr(value));

                // A null array from the unflatten step becomes an empty selector list; validation
                // then passes and null is assigned to Items.
                var selectors = items?.Select(x => new SelectorInfo(x, x)) ?? Enumerable.Empty<SelectorInfo>();
                // Items uses each string as both value and display value, so one duplicate string
                // fails both duplicate checks, and the value check reports first.
                ValidateSelectors(selectors);
                InvokeSetter(() => { ((LVSelector) ProxiedObject).SelectorInfoItemsSource = selectors.ToArray(); }, nameof(Items));
            }
        }

        /// <summary>
        /// Gets or sets the values and data values of the <see cref="ComboBoxSelector"/>.
        /// </summary>
        [CustomDiagramTypeId(ItemsAndValuesCustomDiagramTypeId)]
        public long ItemsAndValues
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() =>
                {
                    var selectorInfos = ((LVSelector) ProxiedObject).SelectorInfoItemsSource;
                    return (Owner.ExecutableFunction as IDotNetExecutionSupport)
                        .CopyToNativeBuffer(_itemsAndValuesTypeDescriptor,
                            ProxyHelper.ConvertSelectorsToStringValueClusterArray(selectorInfos)).ToInt64();
                });
            }

            set
            {
                ThrowUnsupportedIfOnHtml();
                // Each cluster is read as element 0 for the value and element 1 for the display
                // value; a null or non-list result gives an empty sequence.
                var selectors = ConvertToSelectorInfo(Owner.ExecutableFunction, new IntPtr(value),
                    _itemsAndValuesTypeDescriptor);
                ValidateSelectors(selectors);
                InvokeSetter(() => { ((LVSelector) ProxiedObject).SelectorInfoItemsSource = selectors; },
                    nameof(ItemsAndValues));
            }
        }

        private static IEnumerable<SelectorInfo> ConvertToSelectorInfo(IPanelExecutable executableFunction, nint input,
            string type)
        {
            // ToArray materializes the selectors so that validation and the later assignment
            // enumerate the same objects rather than re-running Select.
            return ((executableFunction as IDotNetExecutionSupport).UnflattenToManagedData(type, input) as
                IList<DataValues.ICluster>)?.Select(x => new SelectorInfo(x[0], x[1])).ToArray() ??
                   Enumerable.Empty<SelectorInfo>();
        }

        private static void ValidateSelectors(IEnumerable<SelectorInfo> selectors)
        {
            // An empty list is accepted and clears the selector without any checks.
            if (!selectors.Any())
            {
                return;
            }

            var values = new List<string>();
            var displayValues = new List<string>();

            foreach (var s in selectors)
            {
                // Both casts throw if a value or display value is not a string, so non-string
                // clusters fail here instead of with an error code.
                var value = (string) s.Value;
                var displayValue = (string) s.DisplayValue;
                // An entry is rejected only when both parts are blank; one blank part alone is
                // allowed, though two such entries can still collide as duplicates.
                if (string.IsNullOrWhiteSpace(value) && string.IsNullOrWhiteSpace(displayValue))
                {
                    throw new NIErrorException(ProxyErrorCodes.DisplayValuesMustNotBeEmpty);
                }

                values.Add((string) s.Value);
                displayValues.Add(displayValue);
            }

            // Values are checked before display values, so input with both kinds of duplicate
            // reports the values error.
            if (PanelProxyHelper.ContainsDuplicates(values))
            {
                throw new NIErrorException(ProxyErrorCodes.DuplicateValuesNotAllowed);
            }

            if (PanelProxyHelper.ContainsDuplicates(displayValues))
            {
                throw new NIErrorException(ProxyErrorCodes.DuplicateDisplayNamesNotAllowed);
            }
        }

        /// <summary>
        /// Sets the value of a serializable type dynamic input in the <see cref="ComboBoxSelector"/>,
        /// and raises ValueChanged and ItemActivated events.
        /// </summary>
        public string Value
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() => ((ComboBoxSelector) ProxiedObject).Value as string);
            }

            set
            {
                ThrowUnsupportedIfOnHtml();
                // The value is passed as a string and converted to an object before ReceiveValue;
                // the true flag is the only difference from ValueSignaling.
                ForceInvokeSetter(
                    () =>
                    {
                        ((ComboBoxSelector) ProxiedObject).ReceiveValue(
                            value, true);
                    }, false, true);
            }
        }

        /// <summary>
        /// Sets the value of a serializable type dynamic input in the <see cref="ComboBoxSelector"/>
        /// without triggering any events.
        /// </summary>
        public string ValueSignaling
        {
            set
            {
                ThrowUnsupportedIfOnHtml();
                // Same path as Value but with the events flag false; there is no getter here, so
                // reads go through Value.
                ForceInvokeSetter(
                    () =>
                    {
                        ((ComboBoxSelector) ProxiedObject).ReceiveValue(
                            value, false);
                    }, false, true);
            }
        }
    }

    /// <summary>
    /// This proxy finds a proxy for a ComboBoxSelector control reference.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class ComboBoxSelectorProxyFactory : ControlReferenceProxyFactory<ComboBoxSelectorProxy>
    {
        /// <summary>
        /// Specifies that this proxy handles a ComboBoxSelector control.
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.ComboBoxSelector";

        /// <summary>
        /// This exists for binary compatibility with older code.
        /// </summary>
        public static ComboBoxSelectorProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            return (ComboBoxSelectorProxy) ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// This exists for binary compatibility with older code.
        /// </summary>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            return (uint) ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
