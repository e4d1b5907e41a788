/*
 * Connects a tree control's properties to native data buffers, working either with an HTML panel
 * or with a desktop TreeControl. Each accessor checks IsOnHtmlPanel: the HTML path goes through
 * the packed HTML property helpers, and the desktop path casts ProxiedObject to TreeControl and
 * converts data through the executable function's IDotNetExecutionSupport or
 * IPackedDataExecutionSupport. Every conversion uses the type descriptors that Initialize caches,
 * so Initialize must run before any accessor. Tree values written on the desktop are packed into a
 * FlatBuffer held in a shared memory allocator, sent to the control and then applied to its
 * unmanaged data source. The name-mapping overrides tie "DataSource" and "Value" together during
 * batching.
 */
namespace NationalInstruments.Controls.Runtime
{
    using System;
    using System.ComponentModel.Composition;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading.Tasks;
    using Google.FlatBuffers;
    using NationalInstruments.Composition;
    using NationalInstruments.Core;
    using NationalInstruments.Core.FlatBuffers;
    using NationalInstruments.DataTypes;
    using NationalInstruments.ExecutionFramework;
    using NationalInstruments.PackedData;
    using NationalInstruments.PanelRuntime;

    /// <summary>
    /// Proxy for the tree control.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1044:RemoveWriteNoReadProperties", Justification = "Properties should not have setters but not getter")]
    [HiddenInClassHierarchy]
    [HasLocalizableResources("TreeControlProxy")]
    public class TreeControlProxy : TreeControlBaseProxy
    {
        #region Metadata
        /// <summary>
        /// Chooses the shape of Selection: true means a native array address carried as a long,
        /// false means one path string.
        /// </summary>
        private bool _isMultiSelect;
        /// <summary>
        /// These descriptors are read once in Initialize and reused by every conversion, so they
        /// must match the wire types the executable expects for each property.
        /// </summary>
        private string _selectedDataTypeDescriptor;
        private string _valueTypeDescriptor;
        private string _selectionTypeDescriptor;
        private string _disabledItemsTypeDescriptor;
        #endregion

        #region SelectionCustomDiagramTypeId
        /// <summary>
        /// SelectionCustomDiagramTypeId Id for referencing the custom diagram in code.
        /// </summary>
        [SuppressMessage("Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int", Justification = "Int is not a type here.")]
        public const string SelectionCustomDiagramTypeId = "TreeControlProxy_Selection";
        #endregion

        #region DisabledItemsCustomDiagramTypeId
        /// <summary>
        /// DisabledItemsCustomDiagramTypeId Id for referencing the custom diagram in code.
        /// </summary>
        [SuppressMessage("Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int", Justification = "Int is not a type here.")]
        public const string DisabledItemsCustomDiagramTypeId = "TreeControlProxy_DisabledItems";
        #endregion

        #region Source
        /// <summary>
        /// Created on the first desktop tree-value write and reused by every later write, which
        /// restarts its ByteBuffer at offset 0 each time.
        /// </summary>
        private readonly Lazy<SharedMemoryAllocator> _buffer = new Lazy<SharedMemoryAllocator>(() =>
        {
            return new SharedMemoryAllocator();
        });
        #endregion

        /// <summary>
        /// Initializes the proxy, must be called after construction, but before any other call.
        /// </summary>
        /// <param name="host">Composition Host.</param>
        /// <param name="control">The WPF control.</param>
        /// <param name="owner">The RuntimeOwner this control belongs to.</param>
        protected override void Initialize(ICompositionHost host, System.Windows.DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            // The attached-property reads below take ProxiedObject, so they come after the base
            // initialization.
            base.Initialize(host, control, owner);

            // Cached for the proxy's lifetime; changes to these attached properties after
            // Initialize are not picked up.
            _isMultiSelect = RuntimeAttachedProperties.GetIsMultiSelect(ProxiedObject);
            _selectedDataTypeDescriptor = RuntimeAttachedProperties.GetSelectedDataProxyTypeDescriptor(ProxiedObject);
            _valueTypeDescriptor = PanelRuntimeAttachedProperties.GetValueProxyTypeDescriptor(ProxiedObject);
            _selectionTypeDescriptor = RuntimeAttachedProperties.GetSelectionProxyTypeDescriptor(ProxiedObject);
            _disabledItemsTypeDescriptor = RuntimeAttachedProperties.GetDisabledItemsProxyTypeDescriptor(ProxiedObject);
        }

        #region Selection

        /// <summary>
        /// Gets or sets the indexes or item paths of the currently selected item.
        /// These are tree items delimited with '/' for paths. E.g. "Item0/SubItem1/SubItem1.2"
        /// Empty strings will deselect the selected item.
        /// </summary>
        [CustomDiagramTypeId(SelectionCustomDiagramTypeId)]
        [GetTypeForDynamicPropertySymbol("Selection")]
        public object Selection
        {
            // The getter's result type depends on mode: in multi-select mode it is a boxed long
            // holding a native buffer address, and otherwise it is a string.
            get => IsOnHtmlPanel
                ? _isMultiSelect
                    ? (object)GetHtmlProperty("Selection", _selectionTypeDescriptor).ToInt64()
                    : GetHtmlProperty<string>("Selection")
                : InvokeAsyncGetter<object>(async () =>
                {
                    // A null selection is treated as empty, so multi-select copies an empty array
                    // and single-select returns an empty string.
                    string[] indexesOrItemPaths = ((TreeControl)ProxiedObject).Selection ?? new string[0];
                    if (_isMultiSelect)
                    {
                        return (object)((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(
                            _selectionTypeDescriptor,
                            indexesOrItemPaths).ToInt64();
                    }
                    else
                    {
                        // Single-select keeps only the first entry; for example,
                        // ["Item0/SubItem1", "Item2"] yields "Item0/SubItem1".
                        return indexesOrItemPaths.Length == 0 ? string.Empty : indexesOrItemPaths[0];
                    }
                });

            set
            {
                // The array is built before the invoker runs so that both the HTML branch and the
                // desktop branch can use it to reveal rows.
                string[] valueAsArray = null;
                if (_isMultiSelect)
                {
                    var executableFunction = (IDotNetExecutionSupport)Owner.ExecutableFunction;
                    // In multi-select mode the value must be a boxed long, because the unboxing
                    // cast to long needs exactly that type.
                    valueAsArray = (string[])executableFunction.UnflattenToManagedData(_selectionTypeDescriptor, new IntPtr((long)value));
                }
                else
                {
                    // Even an empty string becomes a one-element array here, so the reveal step
                    // below still runs with that single entry.
                    valueAsArray = new[] { (string)value };
                }

                AsyncHelpers.SynchronouslyWait(InvokeSetterAsync(async () =>
                {
                    if (IsOnHtmlPanel)
                    {
                        if (_isMultiSelect)
                        {
                            InvokeSetPackedHtmlProperty("Selection", _selectionTypeDescriptor, new IntPtr((long)value), true);
                        }
                        else
                        {
                            InvokeSetPackedHtmlProperty("Selection", value, false);
                        }

                        // Only an empty multi-select array skips revealing rows.
                        if (valueAsArray.Length >= 1)
                        {
                            await InvokeHtmlControlFunctionAsync("revealRows", valueAsArray);
                        }
                    }
                    else
                    {
                        var treeControl = (TreeControl)ProxiedObject;
                        // A rejected selection is raised as NIErrorException(1136), the same code
                        // that the base proxy's Open and Close raise.
                        var status = await treeControl.TrySetSelectionAsync(valueAsArray);

                        if (!status)
                        {
                            throw new NIErrorException(1136);
                        }

                        if (valueAsArray.Length >= 1)
                        {
                            // Rows are revealed only after the selection has been accepted, so a
                            // rejected selection never scrolls the tree.
                            await treeControl.RevealRowsAsync(valueAsArray);
                        }
                    }

                    // The true result only completes the setter task; failure is reported by the
                    // exception above.
                    return true;
                }));
            }
        }
        #endregion Selection

        #region SelectedData
        /// <summary>
        /// Gets the currently selected item as data or an array of objects of the default item's type.
        /// </summary>
        [GetTypeForDynamicPropertySymbol(nameof(SelectedData))]
        public long SelectedData
            => IsOnHtmlPanel
                ? GetHtmlProperty("SelectedData", _selectedDataTypeDescriptor).ToInt64()
                : InvokeAsyncGetter(async () =>
                {
                    // The control supplies the selection as packed data, which is then unpacked
                    // into a native buffer whose address is returned as a long.
                    PackedDataValue data = await ((TreeControl)ProxiedObject).GetSelectedDataAsync();
                    return ((IPackedDataExecutionSupport)Owner.ExecutableFunction).UnpackToNativeBuffer(
                        _selectedDataTypeDescriptor,
                        data).ToInt64();
                });
        #endregion SelectedData

        #region DisabledItems
        /// <summary>
        /// Gets or sets the item paths that are explicitly marked to be disabled.
        /// Child items along the same path, but after these explicitly disabled items are also disabled.
        /// Items before these explicitly disabled items are not disabled.
        /// </summary>
        [CustomDiagramTypeId(DisabledItemsCustomDiagramTypeId)]
        public long DisabledItems
        {
            get => IsOnHtmlPanel
                ? GetHtmlProperty("DisabledItems", _disabledItemsTypeDescriptor).ToInt64() :
                InvokeGetter(() =>
                {
                    // A null list becomes an empty array, so callers still receive the address of
                    // an empty native array.
                    var disabledItems = ((TreeControl)ProxiedObject).ActualDisabledItems ?? new string[0];
                    return ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(
                        _disabledItemsTypeDescriptor,
                        disabledItems).ToInt64();
                });
            set
            {
                AsyncHelpers.SynchronouslyWait(InvokeSetterAsync(async () =>
                {
                    if (IsOnHtmlPanel)
                    {
                        // On HTML panels the native buffer is passed through still packed and is
                        // not unflattened here.
                        InvokeSetPackedHtmlProperty("DisabledItems", _disabledItemsTypeDescriptor, new IntPtr(value), true);
                    }
                    else
                    {
                        // On the desktop the buffer is unflattened inside the invoker, and a
                        // rejected list is raised as NIErrorException(1136).
                        string[] items =
                            (string[])((IDotNetExecutionSupport)Owner.ExecutableFunction).UnflattenToManagedData(
                                _disabledItemsTypeDescriptor,
                                new IntPtr(value));
                        var status = await ((TreeControl)ProxiedObject).TrySetDisabledItemsAsync(items);

                        if (!status)
                        {
                            throw new NIErrorException(1136);
                        }
                    }

                    return true;
                }));
            }
        }
        #endregion

        #region Value

        /// <summary>
        /// Sets the tree value and signals a value change.
        /// </summary>
        [GetTypeForDynamicPropertySymbol("DataSource")]
        public long ValueSignaling
        {
            set
            {
                if (IsOnHtmlPanel)
                {
                    // This property is write-only; it differs from Value only by using the
                    // signaling HTML setter or by passing signalValueUpdate true on the desktop.
                    SetPackedHtmlValueSignalingProperty("Value", _valueTypeDescriptor, new IntPtr(value));
                }
                else
                {
                    AsyncHelpers.SynchronouslyWait(InvokeSetterAsync(async () =>
                    {
                        // The value may be synced to the DataSource or Value property in LabVIEW
                        await UpdateDesktopTreeControlValueAsync(new IntPtr(value), signalValueUpdate: true);

                        return true;
                    }));
                }
            }
        }

        /// <summary>
        /// Gets or sets the tree value.
        /// </summary>
        [GetTypeForDynamicPropertySymbol("DataSource")]
        public long Value
        {
            get => IsOnHtmlPanel
                ?
                    GetHtmlProperty("Value", _valueTypeDescriptor).ToInt64() :
                    InvokeAsyncGetter(async () =>
                    {
                        PackedDataValue data = await ((TreeControl)ProxiedObject).GetDataSourceAsPackedDataAsync();
                        return ((IPackedDataExecutionSupport)Owner.ExecutableFunction).UnpackToNativeBuffer(
                            _valueTypeDescriptor,
                            data).ToInt64();
                    });

            set
            {
                if (IsOnHtmlPanel)
                {
                    SetPackedHtmlValueProperty("Value", _valueTypeDescriptor, new IntPtr(value));
                }
                else
                {
                    AsyncHelpers.SynchronouslyWait(InvokeSetterAsync(async () =>
                    {
                        // Value-changed events are suppressed while this write runs; the
                        // null-conditional Owner gives a null resource, which the using statement
                        // accepts.
                        using (Owner?.DisableValueChangedEvents())
                        {
                            // Don't dispatch a value changed event since this is a LabVIEW->.NET operation
                            await UpdateDesktopTreeControlValueAsync(new IntPtr(value), signalValueUpdate: false);
                        }

                        return true;
                    }));
                }
            }
        }

        /// <summary>
        /// Packs the native buffer at value using _valueTypeDescriptor, wraps it as a
        /// PackedDataValue, sends the finished bytes to the control and then applies the same
        /// packed data to the control's unmanaged data source. When signalValueUpdate is true, it
        /// reads the dataspace value before and after applying and reports the pair to the owner.
        /// </summary>
        private async Task UpdateDesktopTreeControlValueAsync(IntPtr value, bool signalValueUpdate)
        {
            var treeControl = (TreeControl)ProxiedObject;
            // FlatBufferBuilder fills the buffer from its end backwards, so after Finish the
            // ByteBuffer's Position marks where the finished data begins.
            var packedDataBuilder = new ByteBuffer(_buffer.Value, 0);
            var flatBufferBuilder = new FlatBufferBuilder(packedDataBuilder);
            // The packing below needs IPackedDataExecutionSupport; the as-cast gives null for an
            // executable without it.
            var proxiedObject = Owner.ExecutableFunction as IPackedDataExecutionSupport;

            var offset = proxiedObject.PackNativeBuffer(flatBufferBuilder, _valueTypeDescriptor, value);
            // An offset of 0 means nothing was packed, and the whole update is skipped: nothing is
            // sent, applied or signaled.
            if (offset.Value != 0)
            {
                var packedDataValueOffset = PackedDataValue.CreatePackedDataValue(flatBufferBuilder, AnyValue.NONE, offset.Value);
                // Finish must come before sending, because it records the root offset that
                // GetRootAsPackedDataValue reads from Position.
                flatBufferBuilder.Finish(packedDataValueOffset.Value);
                // The allocator is sent together with the start offset of the finished data inside
                // it.
                await treeControl.SendPackedDataSourceAsync(_buffer.Value, packedDataBuilder.Position);
                var packedData = PackedDataValue.GetRootAsPackedDataValue(packedDataBuilder);
                if (signalValueUpdate)
                {
                    // The old value is captured before the unmanaged data changes so that the
                    // owner receives a true before-and-after pair.
                    object oldDataspaceValue = Owner
                        ?.ExecutableFunction
                            ?.Dataspace
                                .GetPropertyValue(treeControl.Name);

                    ((UnmanagedDataWrapper)treeControl.UnmanagedDataSource).Data.SetValueFromPackedData(
                        packedData, SetUnmanagedValueMode.DeferredBindingSourceChanged);

                    object newDataspaceValue = Owner
                        ?.ExecutableFunction
                            ?.Dataspace
                                .GetPropertyValue(treeControl.Name);

                    // Reporting both values lets the owner raise the value change that the plain
                    // Value setter suppresses.
                    Owner.DataspacePropertyChanged(treeControl.Name, oldDataspaceValue, newDataspaceValue);
                }
                else
                {
                    ((UnmanagedDataWrapper)treeControl.UnmanagedDataSource).Data.SetValueFromPackedData(
                        packedData, SetUnmanagedValueMode.DeferredBindingSourceChanged);
                }
            }
        }

        #endregion Value

        /// <inheritdoc/>
        /// <remarks>valueChanged events must pass in value by unflattening once, we should not do it twice!</remarks>
        protected override bool PackPropertyValueInlineWithBatch(string propertyName)
        {
            // Returning false keeps DataSource out of inline packing in a batch; every other name
            // follows the base rule.
            if (propertyName == "DataSource")
            {
                return false;
            }

            return base.PackPropertyValueInlineWithBatch(propertyName);
        }

        /// <inheritdoc/>
        /// <remarks>We need Value set to call ProxiedControl.UpdateVisualAsync correctly in batching</remarks>
        protected override string GetJavaScriptPropertyName(string bindingPropertyName)
        {
            if (bindingPropertyName == "DataSource")
            {
                // Maps the binding name DataSource to the JavaScript name Value;
                // GetNativePropertyName below performs the reverse mapping.
                return "Value";
            }

            return base.GetJavaScriptPropertyName(bindingPropertyName);
        }

        /// <inheritdoc/>
        /// <remarks>We need Value set to call ProxiedControl.UpdateVisualAsync correctly in batching</remarks>
        protected override string GetNativePropertyName(string javaScriptPropertyName)
        {
            // Both casings map back to DataSource, so "Value" and "value" each round-trip to the
            // same binding name.
            if (javaScriptPropertyName == "Value" || javaScriptPropertyName == "value")
            {
                return "DataSource";
            }

            return base.GetNativePropertyName(javaScriptPropertyName);
        }
    }
}
