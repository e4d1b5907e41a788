/*
 * Adds the table's cell data as a Value property passed across as a native buffer address.
 * Initialize captures the value type descriptor, and a single DataViewerItemsSourceConverter
 * translates in both directions between the flattened data and the control's ItemsSource list.
 * Reading converts ItemsSource back and copies it to a buffer; writing unflattens a buffer and
 * converts it into the IList assigned to ItemsSource.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Controls.Converters;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// A proxy for the Table.
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("TableProxy")]
    public class TableProxy : TableBaseProxy
    {
        /// <summary>
        /// Descriptor for the table's value type; set in Initialize and used by every Value and
        /// ValueSignaling access.
        /// </summary>
        private string _valueTypeDescriptor;
        /// <summary>
        /// One converter instance per proxy, used with ConvertBack for reads and Convert for
        /// writes.
        /// </summary>
        private readonly DataViewerItemsSourceConverter _converter = new DataViewerItemsSourceConverter();

        /// <inheritdoc />
        protected override void Initialize(NationalInstruments.Composition.ICompositionHost host, System.Windows.DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            base.Initialize(host, control, owner);

            _valueTypeDescriptor = PanelRuntimeAttachedProperties.GetValueProxyTypeDescriptor(ProxiedObject);
        }

        /// <summary>
        /// Sets or gets the value of the Value. 
        /// </summary>
        [GetTypeForDynamicPropertySymbol("Value")]
        public long Value
        {
            get
            {
                ThrowUnsupportedIfOnHtml();

                return InvokeGetter(() =>
                {
                    IDotNetExecutionSupport dotNetExecutionSupport = (IDotNetExecutionSupport)Owner.ExecutableFunction;
                    // ConvertBack turns the control's ItemsSource into the managed data shape the
                    // descriptor expects before it is copied to native memory.
                    IntPtr refNum = dotNetExecutionSupport.CopyToNativeBuffer(_valueTypeDescriptor, _converter.ConvertBack(View.ItemsSource, null, null, null));

                    return refNum.ToInt64();
                });
            }

            set
            {
                ThrowUnsupportedIfOnHtml();

                IDotNetExecutionSupport dotNetExecutionSupport = (IDotNetExecutionSupport)Owner.ExecutableFunction;
                // The buffer is unflattened outside ForceInvokeSetter, so only the conversion and
                // assignment run inside it.
                object itemsSource = dotNetExecutionSupport.UnflattenToManagedData(_valueTypeDescriptor, new IntPtr(value));

                ForceInvokeSetter(() =>
                {
                    // Value changed events are suppressed while ItemsSource is replaced; if Owner
                    // is null, the using statement gets null and simply skips disposal.
                    using (Owner?.DisableValueChangedEvents())
                    {
                        View.ItemsSource = (IList)_converter.Convert(itemsSource, null, null, null);
                    }
                });
            }
        }

        /// <summary>
        /// Sets or gets the value of the ValueSignaling.
        /// </summary>
        [GetTypeForDynamicPropertySymbol("Value")]
        public long ValueSignaling
        {
            set
            {
                ThrowUnsupportedIfOnHtml();

                IDotNetExecutionSupport dotNetExecutionSupport = (IDotNetExecutionSupport)Owner.ExecutableFunction;
                object itemsSource = dotNetExecutionSupport.UnflattenToManagedData(_valueTypeDescriptor, new IntPtr(value));

                ForceInvokeSetter(() =>
                {
                    // Unlike the Value setter, value changed events are left enabled during this
                    // assignment.
                    View.ItemsSource = (IList)_converter.Convert(itemsSource, null, null, null);
                });
            }
        }
    }
}
