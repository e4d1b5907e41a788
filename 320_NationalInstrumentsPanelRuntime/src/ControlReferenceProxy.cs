using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using Google.FlatBuffers;
using Newtonsoft.Json;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Core.FlatBuffers;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PackedData;
using NationalInstruments.PanelRuntime.Resources;
using NationalInstruments.Web.RemotePanel;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Represents a native proxy to a UI*Value control reference.
    /// </summary>
    [StableApi]
    [HasLocalizableResources("ControlReferenceProxy")]
    public class ControlReferenceProxy : INativeHtmlProxy
    {
        /// <summary>
        /// Error code raised when a setter runs against a proxied object that is read-only and the
        /// set is not forced.
        /// </summary>
        private const int ReadOnlyProperty = 363562;

        private int _htmlElementId;
        private SharedMemoryAllocator _valueBuffer1;
        private SharedMemoryAllocator _valueBuffer2;
        private SharedMemoryAllocator _currentValueBuffer;
        private ConcurrentDictionary<string, INativeValuePacker> _valuePackers = new ConcurrentDictionary<string, INativeValuePacker>();

        /// <summary>
        ///     Initializes the UIControlReference native proxy object.
        /// </summary>
        /// <param name="host">CompositionHost owning the control reference.</param>
        /// <param name="control">Control Reference represented by this native proxy.</param>
        /// <param name="owner"><see cref="FrontPanelRuntimeOwner"/> instance attached to the <see cref="ControlReferenceData"/>.</param>
        protected internal virtual void Initialize(ICompositionHost host, DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            Verifier.VerifyArgumentIsNotNull(control, nameof(control));

            Host = host;
            ProxiedObject = control;
            Owner = owner;
            HtmlPanelControlElement = control as HtmlPanelControlElement;
            // Controls that are not HTML panel elements get element id 0.
            HtmlElementId = (int)(HtmlPanelControlElement?.ElementId ?? 0u);
            if (control is FrameworkElement)
            {
                // Retrieve the IsReadOnly value from the visual.
                PlatformVisual visual = new PlatformVisual(control);
                // The read-only state is read once at Initialize. Later changes to IsReadOnly are
                // not seen by the setter validation.
                IsProxiedObjectReadOnly = (bool)visual.GetPseudoInheritedValue(FrontPanelViewProperties.IsReadOnlyProperty);
            }
        }

        /// <summary>
        /// Cleans up native proxy.
        /// </summary>
        protected internal virtual void CleanUp()
        {
            Host = null;
            ProxiedObject = null;
            Owner = null;

            // The buffers are disposed and the packers are swapped out before being disposed, so
            // later calls get fresh, empty state instead of disposed objects.
            _valueBuffer1?.Dispose();
            _valueBuffer2?.Dispose();

            _valueBuffer1 = null;
            _valueBuffer2 = null;
            _currentValueBuffer = null;

            // The live dictionary is replaced before disposal, so a packer added concurrently goes
            // into the new dictionary and is not disposed here.
            var getters = _valuePackers;
            _valuePackers = new ConcurrentDictionary<string, INativeValuePacker>();
            getters.ForEach(kvp => kvp.Value.Dispose());
            getters.Clear();
        }

        /// <summary>
        /// HtmlPanelControlElement represented by this native proxy
        /// </summary>
        protected HtmlPanelControlElement HtmlPanelControlElement { get; private set; }

        /// <summary>
        /// Element id of the HtmlPanelControlElement represented by this native proxy
        /// </summary>
        protected int HtmlElementId
        {
            get => _htmlElementId;
            private set => _htmlElementId = value;
        }

        /// <summary>
        /// HybridControl represented by this native proxy
        /// </summary>
        protected HybridControl HybridControl => HtmlPanelControlElement?.PanelControl;

        private RemotePanelManager RemotePanelManager => Host.GetSharedExportedValue<RemotePanelManager>();

        /// <summary>
        /// With no RemotePanelManager exported, the panel is treated as local only.
        /// </summary>
        private bool HasRemoteConnection => RemotePanelManager?.HasConnections(Owner.ExecutableFunction) ?? false;

        /// <summary>
        /// Indicates if the  HybridControl represented by this native proxy is on an HtmlPanelControl for HTML panels
        /// </summary>
        protected bool IsOnHtmlPanel => HybridControl != null;

        /// <summary>
        /// Throws an error if the control is on a panel and that operation should no longer be valid
        /// </summary>
        protected void ThrowUnsupportedIfOnHtml()
        {
            if (IsOnHtmlPanel)
            {
                // Error 1086: the property is not supported on HTML panels.
                throw new NIErrorException(1086, LocalizedStrings.PropertyNotSupportedOnHtml);
            }
        }

        /// <summary>
        /// The name of the HtmlDocument containing the proxy, if the control on the html panel
        /// </summary>
        protected string HtmlDocumentName
        {
            get
            {
                if (HybridControl is HtmlPanelControl htmlControl)
                {
                    return htmlControl.HtmlDocumentName;
                }
                // Controls not on an HtmlPanelControl send an empty document name.
                return string.Empty;
            }
        }

        /// <summary>
        /// Called when the proxied DependencyProperty has its value changed.
        /// </summary>
        /// <param name="propertyName">Name of the dependency property that changed value.</param>
        /// <param name="newValue">The value of the property.</param>
        public virtual void BoundPropertyChanged(string propertyName, object newValue)
        {
            UpdateHtmlPropertyAsPackedData(propertyName, newValue);
        }

        /// <summary>
        /// Called when the custom HtmlElements property has its value changed.
        /// </summary>
        /// <param name="panelControlElement">The panel control element that changed</param>
        /// <param name="propertyName">Name of the dependency property that changed value.</param>
        /// <param name="packedValue">The value of the property.</param>
        [ExcludeFromValriTor]
        public virtual void ControlPropertyChanged(HtmlPanelControlElement panelControlElement, string propertyName, Span<byte> packedValue)
        {
            var nativePropertyName = GetNativePropertyName(propertyName);

            // Only the element's bound property is applied back to the native data. Any other
            // property name is logged as an internal error and otherwise ignored.
            if (panelControlElement.BindingProperty == nativePropertyName)
            {
                // The property changed was the bound value, for example WaveformValue
                if (panelControlElement?.BoundValue is UnmanagedDataWrapper uiValueData)
                {
                    // The span is read in place with no copy, so the packed data is used only
                    // during this call.
                    var packedDataValue = PackedDataValue.GetRootAsPackedDataValue(new ByteBuffer(new SpanAllocator(packedValue), 0));
                    uiValueData.Data.SetValueFromPackedData(packedDataValue, SetUnmanagedValueMode.DeferredBindingSourceChanged);
                }
            }
            else
            {
                Log.ReportErrorInternal(0x5E95B6A5, "Control property changed not handled");
            }
        }

        /// <summary>
        /// Changes the value of a property in an HTML panel, using the packed data format
        /// </summary>
        protected void UpdateHtmlPropertyAsPackedData(string propertyName, object newValue)
        {
            string javaScriptPropertyName = GetJavaScriptPropertyName(propertyName);
            if (!string.IsNullOrEmpty(javaScriptPropertyName))
            {
                // currently the only supported set is for a BaseUIValue, which is what we are updating the value on.
                // It could be a more general VariantSignalingModel, in which case we would need to pack it with the correct flavors from the LV type.
                if (newValue is UnmanagedDataWrapper uiValueData)
                {
                    BatchedJSCall batch = null;
                    try
                    {
                        // Every path goes through the finally block, so EndBatchUpdatesAsync is
                        // always paired with this call, even when packing throws. If the pack
                        // returned offset 0, the batch is ended with no items.
                        batch = HybridControl.BeginBatchUpdates();

                        // Some values require data memory to be managed by the SharedMemoryList and not native
                        // PackPropertyValueInlineWithBatch indicates if we can pack the value directly using the batch
                        // or with a separate, managed ByteBuffer.
                        bool packInline = PackPropertyValueInlineWithBatch(propertyName);
                        var valueBuffer = NextValueBuffer();
                        // In the non-inline case the value is packed into the alternating shared
                        // buffer and finished as its own PackedDataValue root. Only its position,
                        // length and memory id go into the batch.
                        var buf = packInline ? null : new ByteBuffer(valueBuffer, 0);
                        var builder = packInline ? batch.UpdateBuilder : new FlatBufferBuilder(buf);
                        var packedDataOffset = uiValueData.Data.Pack(builder);
                        // An offset of 0 means nothing was packed, so the property is not sent.
                        if (packedDataOffset.Value != 0)
                        {
                            if (packInline)
                            {
                                batch.AddBatchItem(HtmlElementId, javaScriptPropertyName, packedDataOffset);
                            }
                            else
                            {
                                var packedDataValue = PackedDataValue.CreatePackedDataValue(builder, 0, packedDataOffset.Value);
                                builder.Finish(packedDataValue.Value);
                                batch.AddBatchItem(HtmlElementId, javaScriptPropertyName, buf.Position, buf.Length, valueBuffer.MemoryId);
                            }
                        }
                    }
                    finally
                    {
                        // Not awaited. The set is issued and the caller does not wait for the
                        // panel to apply it.
                        AsyncHelpers.IgnoreAwait(HybridControl.EndBatchUpdatesAsync(false), "UpdateHtmlPropertyAsPackedData");
                    }
                }
            }
        }

        /// <summary>
        /// True if the given property should be packed directly into the packed data batch, false for cases where we need a separate shared memory region.
        /// </summary>
        protected virtual bool PackPropertyValueInlineWithBatch(string propertyName)
        {
            // The default packs into the batch. Overrides return false for values that need their
            // own shared memory region.
            return true;
        }

        /// <summary>
        ///     Converts binding property name to the JavaScript property name
        /// </summary>
        protected virtual string GetJavaScriptPropertyName(string bindingPropertyName)
        {
            return bindingPropertyName;
        }

        /// <summary>
        ///     Converts javascript property name to the Native Property Name by capitalizing the first letter.
        /// </summary>
        protected virtual string GetNativePropertyName(string javaScriptPropertyName)
        {
            // Example: "value" becomes "Value". A string of zero or one character is returned as
            // is, so "x" stays lowercase.
            if (javaScriptPropertyName.Length > 1)
            {
                return javaScriptPropertyName.Substring(0, 1).ToUpperInvariant() + javaScriptPropertyName.Substring(1);
            }

            return javaScriptPropertyName;
        }

        /// <summary>
        /// Calls a function on the html panel to set the new value of a given property
        /// </summary>
        /// <param name="messageName">Javascript methos name to call</param>
        /// <param name="newValue">New value of the html property</param>
        [Obsolete("Should use packed data versions")]
        protected virtual Task CallSetHtmlValueAsync(string messageName, object newValue)
        {
            return HybridControl.CallJSAsync(messageName, HtmlDocumentName, HtmlElementId, newValue);
        }

        /// <summary>
        /// Pack the html value from a native FDS buffer and send it to the html panel
        /// </summary>
        /// <param name="propertyName">Name of the property on the javascript side of the panel</param>
        /// <param name="typeDescriptorString">FLV type name of the property value to find a packer for</param>
        /// <param name="nativeValue">Buffer of the packed data value</param>
        protected virtual Task SetPackedHtmlPropertyAsync(string propertyName, string typeDescriptorString, IntPtr nativeValue)
        {
            return SetPackedHtmlPropertyAsync(propertyName, typeDescriptorString, nativeValue, true);
        }

        /// <summary>
        /// Pack the html value from a native FDS buffer and send it to the html panel
        /// </summary>
        /// <param name="propertyName">Name of the property on the javascript side of the panel</param>
        /// <param name="typeDescriptorString">FLV type name of the property value to find a packer for</param>
        /// <param name="nativeValue">Buffer of the packed data value</param>
        /// <param name="scheduleNow">True if we must synchronously call the update function on the panel which flushes the outgoing queue</param>
        protected virtual Task SetPackedHtmlPropertyAsync(string propertyName, string typeDescriptorString, IntPtr nativeValue, bool scheduleNow)
        {
            // One packer is cached per type descriptor string for the life of the proxy. CleanUp
            // disposes the cached packers.
            var packer = _valuePackers.GetOrAdd(typeDescriptorString, t => (Owner.ExecutableFunction as IPackedDataExecutionSupport).GetValuePacker(t));
            return DoSetPackedHtmlPropertyAsync(propertyName, scheduleNow, builder => packer.PackNativeBuffer(builder, nativeValue));
        }

        /// <summary>
        /// Sets the value of a property on an HTML panel. Register this task with the proxy to ensure that the Set occurs before
        /// the VI continues execution, or set scheduleNow true to flush the outgoing queue immediately to explicity sync the panel value change.
        /// This will call the Set and flush on the UI thread.
        /// </summary>
        /// <param name="propertyName">Name of the property on the javascript side of the panel</param>
        /// <param name="managedValue">New value, which valuePacker will pack into a native FDS buffer</param>
        /// <param name="scheduleNow">True if we must synchronously call the update function on the panel which flushes the outgoing queue</param>
        /// <typeparam name="T">The CLR type of the newValue.</typeparam>
        protected virtual Task SetPackedHtmlPropertyAsync<T>(string propertyName, T managedValue, bool scheduleNow)
        {
            return DoSetPackedHtmlPropertyAsync(propertyName, scheduleNow, builder => NIPackedDataAdaptor.PackDataValue(builder, managedValue));
        }

        /// <summary>
        /// Sets the value of a property on an HTML panel from a native FDS buffer.
        /// If scheduleNow is true, waits for completion on the caller's thread (synchronously wait on the UI idlethread to complete the set)
        /// </summary>
        /// <param name="propertyName">Name of the property on the javascript side of the panel</param>
        /// <param name="typeDescriptorString">FLV type name of the property value to find a packer for</param>
        /// <param name="nativeValue">Buffer of the packed data value</param>
        /// <param name="synchronousSet">True if the set should be processed synchronously. Use sparingly, since this uses SynchronouslyWait on the caller's thread.</param>
        protected internal virtual void InvokeSetPackedHtmlProperty(string propertyName, string typeDescriptorString, IntPtr nativeValue, bool synchronousSet = false)
        {
            var task = SetPackedHtmlPropertyAsync(propertyName, typeDescriptorString, nativeValue, synchronousSet);
            if (synchronousSet)
            {
                // Blocks the calling thread until the UI thread has flushed the value. A caller
                // already on the UI thread must not rely on this path.
                task.SynchronouslyWait();
            }
            else
            {
                AsyncHelpers.IgnoreAwait(task, "InvokeSetPackedHtmlProperty");
            }
        }

        /// <summary>
        /// Sets the value of a property on an HTML panel from a CLR object.
        /// If scheduleNow is true, waits for completion on the caller's thread (synchronously wait on the UI idlethread to complete the set)
        /// </summary>
        /// <param name="propertyName">Name of the property on the javascript side of the panel</param>
        /// <param name="managedValue">CLR object to be packed</param>
        /// <param name="synchronousSet">True if the set should be processed synchronously. Use sparingly, since this uses SynchronouslyWait.</param>
        protected internal void InvokeSetPackedHtmlProperty(object managedValue, bool throwIfFails = false, [CallerMemberName] string propertyName = "")
        {
            // A set whose failure must reach the caller waits for it; any other set goes on without waiting.
            InvokeSetPackedHtmlProperty(propertyName, managedValue, throwIfFails);
        }

        /// <summary>
        /// Sets the value of a property on an HTML panel from a CLR object.
        /// If scheduleNow is true, waits for completion on the caller's thread (synchronously wait on the UI idlethread to complete the set)
        /// </summary>
        /// <param name="propertyName">Name of the property on the javascript side of the panel</param>
        /// <param name="managedValue">CLR object to be packed</param>
        /// <param name="synchronousSet">True if the set should be processed synchronously. Use sparingly, since this uses SynchronouslyWait.</param>
        protected internal virtual void InvokeSetPackedHtmlProperty(string propertyName, object managedValue, bool synchronousSet = false)
        {
            var task = SetPackedHtmlPropertyAsync(propertyName, managedValue, synchronousSet);
            if (synchronousSet)
            {
                task.SynchronouslyWait();
            }
            else
            {
                AsyncHelpers.IgnoreAwait(task, "InvokeSetPackedHtmlProperty");
            }
        }

        private Task DoSetPackedHtmlPropertyAsync(string propertyName, bool scheduleNow, Func<FlatBufferBuilder, PackedDataOffset> packValue)
        {
            // Pack the data directly into a FlatBuffers Batch.
            var batch = HybridControl.BeginBatchUpdates();
            // The value is packed straight into the batch builder. Its item is added and the batch
            // is ended at once, before the optional flush below.
            var packedDataOffset = packValue(batch.UpdateBuilder);
            batch.AddBatchItem(HtmlElementId, propertyName, packedDataOffset);
            batch.EndUpdates();

            // Schedule the batch for execution on the panel. We flush the outbounding queue if requested.
            if (scheduleNow)
            {
                // who cares about the bool but we need it to make it work with the async helpers. 
                return InvokeSetterAsync(async () =>
                {
                    HybridControl.BeginBatchUpdates();
                    await HybridControl.EndBatchUpdatesAsync(false);
                    return true;
                });
            }
            // Without scheduleNow the batch stays queued until something else flushes it. Callers
            // cannot assume the panel has the value yet.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Sets the value of the HTML property remotely and then locally.
        /// </summary>
        [Obsolete("JSON Value serialization should not be used")]
        protected virtual async Task SetHtmlPropertyAsync(string propertyName, object newValue)
        {
            if (HasRemoteConnection)
            {
                // find result for correct request ID
                var transactionId = Guid.NewGuid();

                // The message is built in a fixed 1024-byte array. FlatBuffers builds from the end
                // of the buffer, so the finished bytes run from buf.Position to the end of the
                // array.
                var allocator = new ByteArrayAllocator(new byte[1024]);
                var buf = new ByteBuffer(allocator, 0);
                var builder = new FlatBufferBuilder(buf);

                string newValueAsString = JsonConvert.SerializeObject(newValue);
                var setPropertyValue = SetPropertyValue.CreateSetPropertyValue(builder, builder.CreateString(HtmlDocumentName),
                    HtmlElementId, builder.CreateString(propertyName), builder.CreateString(newValueAsString));
                var remotePanelUpdate = RemotePanelUpdate.CreateRemotePanelUpdate(builder, builder.CreateString(transactionId.ToString()),
                    RemotePanelUpdateType.SetPropertyValue, setPropertyValue.Value);
                builder.Finish(remotePanelUpdate.Value);

                // Example: if 200 bytes were written into the 1024-byte array, Position is 824 and
                // the slice is bytes 824 to 1023.
                var data = new Memory<byte>(allocator.Buffer).Slice(buf.Position, buf.Length - buf.Position);

                await RemotePanelManager.SendRemoteMessageAsync(Owner.ExecutableFunction, transactionId, data);
            }
            else
            {
                await HybridControl.CallJSAsync("setGPropertyValue", HtmlDocumentName, HtmlElementId, propertyName, newValue);
            }
        }

        /// <summary>
        /// Returns the value for a given property. First sends a request to check for a remote panel to get the
        /// value from, then checks locally.
        /// </summary>
        /// <param name="propertyName">Property to get the value of</param>
        protected virtual async Task<T> GetHtmlPropertyAsync<T>(string propertyName)
        {
            if (HasRemoteConnection)
            {
                try
                {
                    var response = await SendRemoteGetHtmlPropertyRequestAsync(HtmlElementId, propertyName);
                    // The response JSON string is deserialized with the invariant culture, so for
                    // example "3.5" parses the same under any locale. Any caught failure,
                    // including no response, returns default(T).
                    return JsonConvert.DeserializeObject<T>(response.ResponseJson);
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    return default(T);
                }
            }
            else
            {
                return await HybridControl.CallJSAsync<T>("getGPropertyValue", HtmlDocumentName, HtmlElementId, propertyName);
            }
        }

        /// <summary>
        /// Returns the value for a given property as a Json string. First sends a request to check for a remote panel to get the
        /// value from, then checks locally.
        /// </summary>
        /// <param name="propertyName">Property to get the value of</param>
        [Obsolete("JSON Value serialization should not be used")]
        protected virtual async Task<string> GetJsonHtmlPropertyAsync(string propertyName)
        {
            if (HasRemoteConnection)
            {
                try
                {
                    var response = await SendRemoteGetHtmlPropertyRequestAsync(HtmlElementId, propertyName);
                    return response.ResponseJson;
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    // A remote failure gives null instead of an exception.
                    return null;
                }
            }
            else
            {
                return await HybridControl.CallJSAsync<string>("getJsonGPropertyValue", HtmlDocumentName, HtmlElementId, propertyName);
            }
        }

        /// <summary>
        /// Returns the value for a given property as a packed data string. First sends a request to check for a remote panel to get the
        /// value from, then checks locally.
        /// </summary>
        /// <param name="propertyName">Property to get the value of</param>
        /// <param name="typeDescriptorString">The descriptor string value used to set the native value to.</param>
        protected virtual async Task<IntPtr> GetHtmlPropertyAsync(string propertyName, string typeDescriptorString)
        {
            if (HasRemoteConnection)
            {
                try
                {
                    var result = await SendRemoteGetHtmlPropertyRequestAsync(HtmlElementId, propertyName);
                    return UnpackIntoNativeObject(result.GetResponseDataBytes(), typeDescriptorString);
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    // A remote failure gives IntPtr.Zero, so callers must check for it.
                    return IntPtr.Zero;
                }
            }
            else
            {
                // The panel returns a shared memory id. The buffer is disposed after unpacking, so
                // UnpackIntoNativeObject has to copy the data into the native object it returns.
                using (var sharedMemory = SharedMemoryBuffer.FromMemoryId(await HybridControl.CallJSAsync<string>("getPackedGPropertyValue", HtmlDocumentName, HtmlElementId, propertyName)))
                {
                    return UnpackIntoNativeObject(sharedMemory.GetSpan(), typeDescriptorString);
                }
            }
        }

        /// <summary>
        /// Returns the value for a given property as a managed type. First sends a request to check for a remote panel to get the
        /// value from, then checks locally.
        /// </summary>
        /// <param name="propertyName">Property to get the value of</param>
        protected virtual async Task<T> GetHtmlPropertyFromPackedDataAsync<T>(string propertyName)
        {
            if (HasRemoteConnection)
            {
                try
                {
                    var result = await SendRemoteGetHtmlPropertyRequestAsync(HtmlElementId, propertyName);
                    return NIPackedDataAdaptor.UnpackValue<T>(result.GetResponseDataBytes());
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    return default(T);
                }
            }
            else
            {
                using (var sharedMemory = SharedMemoryBuffer.FromMemoryId(await HybridControl.CallJSAsync<string>("getPackedGPropertyValue", HtmlDocumentName, HtmlElementId, propertyName)))
                {
                    return NIPackedDataAdaptor.UnpackValue<T>(sharedMemory.Buffer);
                }
            }
        }

        /// <summary>
        /// Synchronously get the native value for a property from the HTML panel
        /// </summary>
        /// <param name="propertyName">Name of the property on the javascript side of the panel</param>
        /// <param name="typeDescriptorString">FLV type name of the property value to find a packer for</param>
        protected virtual IntPtr GetHtmlProperty(string propertyName, string typeDescriptorString)
        {
            // Calls the javascript side to get the value as a packed data flat buffer, then unpacks it into ValueSignalingHandle returned to LabVIEW.
            return InvokeAsyncGetter(async () => await GetHtmlPropertyAsync(propertyName, typeDescriptorString));
        }

        /// <summary>
        /// Synchronously gets the value of the HTML property (could potentially make a remote call to do so)
        /// </summary>
        protected virtual T GetHtmlProperty<T>([CallerMemberName] string propertyName = "")
        {
            // Calls the javascript side to get the value in package data format, then unpacks it to managed value.
            return InvokeAsyncGetter(async () => await GetHtmlPropertyFromPackedDataAsync<T>(propertyName));
        }

        /// <summary>
        /// Invokes the javascript function to return the value of the HTML property (could potentially invoke a remote request to do so)
        /// </summary>
        protected virtual async Task InvokeHtmlControlFunctionAsync(string functionName, params object[] args)
        {
            if (HasRemoteConnection)
            {
                // Control functions are not forwarded to remote panels. The check runs before any
                // local call.
                throw new NotSupportedException();
            }
            // We leave it JSON as the argument list is dynamic (whatever the javascript function expects). No large data is expected to be returned, typically enums index signals.
            await HybridControl.CallJSAsync("invokeControlFunction", HtmlDocumentName, HtmlElementId, functionName, args);
        }

        private async Task<RemotePanelUpdateResponse> SendRemoteGetHtmlPropertyRequestAsync(int htmlElementId, string propertyName)
        {
            // find result for correct request ID
            var transactionId = Guid.NewGuid();

            var allocator = new ByteArrayAllocator(new byte[1024]);
            var buf = new ByteBuffer(allocator, 0);
            var builder = new FlatBufferBuilder(buf);

            var getPropertyValue = GetPropertyValue.CreateGetPropertyValue(builder, builder.CreateString(HtmlDocumentName),
                htmlElementId, builder.CreateString(propertyName), GetPropertyValueType.PropertyValueAsJson);
            var remotePanelUpdate = RemotePanelUpdate.CreateRemotePanelUpdate(builder, builder.CreateString(transactionId.ToString()),
                RemotePanelUpdateType.GetPropertyValue, getPropertyValue.Value);
            builder.Finish(remotePanelUpdate.Value);

            var data = new Memory<byte>(allocator.Buffer).Slice(buf.Position, buf.Length - buf.Position);
            var remoteResponse = await RemotePanelManager.SendRemoteMessageAsync(Owner.ExecutableFunction, transactionId, data);
            // Only the first response is used when more than one remote connection answers.
            if (remoteResponse.Any())
            {
                return remoteResponse.First();
            }

            // With no response this throws. The public getters catch it and return a default
            // value.
            throw new InvalidStateException("Remote Panel Did not respond");
        }

        // The caller must manage the memory supporting "buffer" and ensure that the returned pointer is valid.
        private IntPtr UnpackIntoNativeObject(Span<byte> buffer, string typeDescriptor)
        {
            // The span is read without a copy. The returned native value must not reference it
            // after the caller releases the buffer.
            var packedDataBuf = new ByteBuffer(new SpanAllocator(buffer), 0);
            var packedDataSupport = Owner.ExecutableFunction as IPackedDataExecutionSupport;

            var packedDataValue = PackedDataValue.GetRootAsPackedDataValue(packedDataBuf);
            return packedDataSupport.UnpackToNativeBuffer(typeDescriptor, packedDataValue);
        }

        /// <summary>
        /// Gets the next allocator we should use for packing a set or resposne value.
        /// </summary>
        protected SharedMemoryAllocator NextValueBuffer()
        {
            // We allocate two buffers.
            // If we are using buffer 1, then we can't reuse 1 until the JavaScript completes.
            // It might not complete in time to use buffer 1, so pack 2 will fall back to the buffer allocator.
            if (ReferenceEquals(_currentValueBuffer, _valueBuffer1))
            {
                _valueBuffer2 ??= new SharedMemoryAllocator();
                _currentValueBuffer = _valueBuffer2;
            }
            else
            {
                _valueBuffer1 ??= new SharedMemoryAllocator();
                _currentValueBuffer = _valueBuffer1;
            }

            return _currentValueBuffer;
        }

        /// <summary>
        /// Sets a value on the HTML panel that will be signaled from JavaScript.
        /// This will call the Set and flush on the UI thread.
        /// </summary>
        protected virtual void SetPackedHtmlValueSignalingProperty(string propertyName, object newValue)
        {
            // We need to wait to indicate that the source buffer doesn't need to be kept
            InvokeSetterAsync(async () =>
             {
                 await SetPackedHtmlValueSignalingPropertyAsync(propertyName, newValue);
                 return true;
             }).SynchronouslyWait();
        }

        /// <summary>
        /// Asynchronously sets the value of a property in the Html panel that will be signaled to the LabVIEW side when the property changes.
        /// This will call the Set and flush on the UI thread. 
        /// This will allocate memory to accomodate for any kind of property side, and therefor should only be used in exceptional cases.
        /// Data of any size can be ferried, except for the AnyParts data.
        /// </summary>
        /// <param name="propertyName">Name of the property on the HTML side</param>
        /// <param name="newValue">The value to send</param>
        protected virtual Task SetPackedHtmlValueSignalingPropertyAsync(string propertyName, object newValue)
        {
            return DoSetPackedHtmlValueSignalingPropertyAsync(propertyName, builder => NIPackedDataAdaptor.PackDataValue(builder, newValue));
        }

        /// <summary>
        /// Synchronously sets a value on the HTML panel that will be signaled from JavaScript.
        /// This will call the Set and flush on the UI thread.
        /// </summary>
        protected virtual void SetPackedHtmlValueSignalingProperty(string propertyName, string typeDescriptorString, IntPtr nativeValue)
        {
            // We need to wait to indicate that the source buffer doesn't need to be kept
            InvokeSetterAsync(async () =>
             {
                 await SetPackedHtmlValueSignalingPropertyAsync(propertyName, typeDescriptorString, nativeValue);
                 return true;
             }).SynchronouslyWait();
        }

        /// <summary>
        /// Asynchronously sets the value of a property in the Html panel that will be signaled to the LabVIEW side when the property changes.
        /// This will call the Set and flush on the UI thread. 
        /// This will allocate memory to accomodate the property value, and should he thought of as slightly more expensive than the asynchronous version.
        /// However, if the value doesn't fit within the bounds of the existing pre-allocated memory, then this overload is necessary.
        /// Data of any size can be ferried, except for the AnyParts data.
        /// </summary>
        /// <param name="propertyName">Name of the property on the HTML side</param>
        /// <param name="typeDescriptorString">Findable in the TypeDescriptors file</param>
        /// <param name="nativeValue">FLV pointer to the memory holding the data</param>
        protected virtual Task SetPackedHtmlValueSignalingPropertyAsync(string propertyName, string typeDescriptorString, IntPtr nativeValue)
        {
            // This lambda is synchronous and copies all the data into data
            var packedDataSupport = Owner.ExecutableFunction as IPackedDataExecutionSupport;
            return DoSetPackedHtmlValueSignalingPropertyAsync(propertyName, builder => packedDataSupport.PackNativeBuffer(builder, typeDescriptorString, nativeValue));
        }

        private async Task DoSetPackedHtmlValueSignalingPropertyAsync(string propertyName, Func<FlatBufferBuilder, PackedDataOffset> packer)
        {
            // Pack the data directly into a FlatBuffers Batch.
            var allocator = NextValueBuffer();
            var buf = new ByteBuffer(allocator, 0);
            var builder = new FlatBufferBuilder(buf);
            var packedDataOffset = packer(builder);
            var packedDataValue = PackedDataValue.CreatePackedDataValue(builder, 0, packedDataOffset.Value);
            builder.Finish(packedDataValue.Value);

            var batch = HybridControl.BeginBatchUpdates();

            // Update the entry in the bound value before sending it to the LabVIEW side. 
            if (HtmlPanelControlElement?.BoundValue is UnmanagedDataWrapper unmanagedValue)
            {
                // The root is read from the same shared buffer at buf.Position, so the bound value
                // matches exactly what the panel will receive.
                var packedDataRootValue = PackedDataValue.GetRootAsPackedDataValue(new ByteBuffer(allocator, buf.Position));
                unmanagedValue.Data.SetValueFromPackedData(packedDataRootValue, SetUnmanagedValueMode.DeferredBindingSourceChanged);
            }

            // Schedule the batch for execution on the panel. We flush the outbounding queue if requested.
            batch.AddBatchItem(HtmlElementId, propertyName, buf.Position, buf.Length, allocator.MemoryId);
            // Awaited, so the returned task finishes only after the batch has been handed off.
            await HybridControl.EndBatchUpdatesAsync(false);
        }


        /// <summary>
        /// Sets a signaling value to the HTML panel
        /// </summary>
        protected virtual void SetPackedHtmlValueProperty(string propertyName, object newValue)
        {
            // When the element has an unmanaged current value, that value is updated directly and
            // no panel message is sent from here.
            if (HtmlPanelControlElement?.CurrentValue is UnmanagedDataWrapper unmanagedValue)
            {
                unmanagedValue.Data.SetValueFromManagedData(newValue, SetUnmanagedValueMode.DeferredBindingSourceChanged);
            }
            else
            {
                InvokeSetPackedHtmlProperty(propertyName, newValue);
            }
        }

        /// <summary>
        /// Sets a signaling value to the HTML panel
        /// </summary>
        protected virtual void SetPackedHtmlValueProperty(string propertyName, string valueTypeDescriptor, IntPtr newValue)
        {
            if (HtmlPanelControlElement?.CurrentValue is UnmanagedDataWrapper unmanagedValue)
            {
                unmanagedValue.Data.SetValueFromNativeData(newValue, SetUnmanagedValueMode.DeferredBindingSourceChanged);
            }
            else
            {
                InvokeSetPackedHtmlProperty(propertyName, valueTypeDescriptor, newValue);
            }
        }

        /// <summary>
        /// Gets the <see cref="FrontPanelRuntimeOwner"/> that the proxied instance is attached to.
        /// </summary>
        protected internal FrontPanelRuntimeOwner Owner { get; private set; }

        /// <summary>
        /// Gets the <see cref="ICompositionHost"/> instance attached to the native proxy.
        /// </summary>
        protected internal ICompositionHost Host { get; private set; }

        /// <summary>
        /// Gets the instance being proxied by this native proxy.
        /// </summary>
        protected internal DependencyObject ProxiedObject { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether or not the proxied object is in a read only state.
        /// </summary>
        protected bool IsProxiedObjectReadOnly { get; private set; }

        /// <summary>
        /// Invokes a n action reading the information from the ControlReferenceProxy  that represents an action to set a property on the current thread as a scheduled setter
        /// unless the setter was called synchronously.
        /// </summary>
        /// <param name="setter">The setter action.</param>
        /// <param name="setterName">Name of the setter.</param>
        protected void InvokeSetter(Action setter, [CallerMemberName] string setterName = "")
        {
            // The read-only flag is passed as the synchronous argument, so sets on read-only
            // objects run at once and report error 363562 to the caller straight away.
            InvokeSetter(setter, false, IsProxiedObjectReadOnly, setterName);
        }

        /// <summary>
        /// Invokes a n action reading the information from the ControlReferenceProxy  that represents an action to set a property on the current thread as a scheduled setter
        /// unless the setter was called synchronously.
        /// </summary>
        /// <param name="setter">The setter action.</param>
        /// <param name="requireAllSets">Indicates whether the specified setter is a set-only action and all sets needs to be completed.</param>
        /// <param name="setterName">Name of the setter.</param>
        protected void InvokeSetter(Action setter, bool requireAllSets, [CallerMemberName] string setterName = "")
        {
            // Runs synchronously by default.
            InvokeSetter(setter, requireAllSets, true, setterName);
        }

        /// <summary>
        /// Invokes a n action reading the information from the ControlReferenceProxy  that represents an action to set a property on the current thread as a scheduled setter
        /// unless the setter was called synchronously.
        /// </summary>
        /// <param name="setter">The setter action.</param>
        /// <param name="requireAllSets">Indicates whether the specified setter is a set-only action and all sets needs to be completed.</param>
        /// <param name="synchronous">Whether setter is called synchronously or asynchronously.</param>
        /// <param name="setterName">Name of the setter.</param>
        protected void InvokeSetter(Action setter, bool requireAllSets, bool synchronous, [CallerMemberName] string setterName = "")
        {
            InvokeSetterCore(setter, requireAllSets, synchronous, false, setterName);
        }

        /// <summary>
        /// Invokes a n action that represents an action to set a property on the current thread as a scheduled setter
        /// unless the setter was called synchronously.
        /// </summary>
        /// <param name="setter">The setter action.</param>
        /// <param name="setterName">Name of the setter.</param>
        protected void ForceInvokeSetter(Action setter, [CallerMemberName] string setterName = "")
        {
            // The forced setters skip the read-only check but are scheduled asynchronously by
            // default.
            ForceInvokeSetter(setter, false, false, setterName);
        }

        /// <summary>
        ///     Invokes a n action that represents an action to set a property on the current thread as a scheduled setter
        ///     unless the setter was called synchronously.
        /// </summary>
        /// <param name="setter">The setter action.</param>
        /// <param name="requireAllSets">Indicates whether the specified setter is a set-only action and all sets needs to be completed.</param>
        /// <param name="setterName">Name of the setter.</param>
        protected void ForceInvokeSetter(Action setter, bool requireAllSets, [CallerMemberName] string setterName = "")
        {
            ForceInvokeSetter(setter, requireAllSets, false, setterName);
        }

        /// <summary>
        ///     Invokes a n action that represents an action to set a property on the current thread as a scheduled setter
        ///     unless the setter was called synchronously.
        /// </summary>
        /// <param name="setter">The setter action.</param>
        /// <param name="requireAllSets">Indicates whether the specified setter is a set-only action and all sets needs to be completed.</param>
        /// <param name="synchronous">Whether setter is called synchronously or asynchronously.</param>
        /// <param name="setterName">Name of the setter.</param>
        protected void ForceInvokeSetter(Action setter, bool requireAllSets, bool synchronous, [CallerMemberName] string setterName = "")
        {
            InvokeSetterCore(setter, requireAllSets, synchronous, true, setterName);
        }

        private void InvokeSetterCore(Action setter, bool requireAllSets, bool synchronous, bool allowSetOnReadOnlyObject, string setterName)
        {
            // if the proxy or panel are running on the UI thread call the setter immediately
            // We check the owner here because the UI dispatcher is always available, but the owner (the panel) 
            // execution clock may be.
            setter = GetValidatedSetter(setter, setterName, allowSetOnReadOnlyObject);

            // A null Owner means there is no setter queue, so the set has to run now. A
            // synchronous set also runs now. It flushes earlier queued setters inside the
            // dispatcher call so that sets still apply in the order they were made.
            if (synchronous || Owner == null)
            {
                ExceptionDispatchInfo failure = null;
                // The exception is captured on the dispatcher thread and rethrown afterwards on
                // the calling thread. ExceptionDispatchInfo keeps the original stack trace.
                Host.Dispatcher.InvokeIfNecessary(PlatformDispatcherPriority.Render, () =>
                {
                    try
                    {
                        // Flush anything before we do the requested setter
                        if (Owner != null && synchronous)
                        {
                            Owner.FlushSetters();
                        }

                        setter();
                    }
                    catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                    {
                        failure = ExceptionDispatchInfo.Capture(ex);
                    }
                }, description: nameof(InvokeSetterCore));

                if (failure != null)
                {
                    failure.Throw();
                }
            }
            else
            {
                // Schedule this in the order that it was called on an idle time on the UI thread to
                // allow LabVIEW write to return faster.
                Owner.ScheduleSetter(this, setter, requireAllSets, setterName);
            }
        }

        /// <summary>
        /// On a read-only control the setter is replaced by one that throws error 363562 when it
        /// runs. It does not throw here. A scheduled set therefore fails only when the queue is
        /// flushed.
        /// </summary>
        private Action GetValidatedSetter(Action setter, string setterName, bool allowSetOnReadOnlyObject)
        {
            if (!IsProxiedObjectReadOnly || allowSetOnReadOnlyObject)
            {
                return setter;
            }
            else
            {
                return () =>
                {
                    throw new NIErrorException(ReadOnlyProperty);
                };
            }
        }

        /// <summary>
        /// Gets the subpart control reference (within an HtmlPanelControlElement) with the specified property name. It will read the runtime id property on the javascript proxy, getting
        /// the control reference linked to that panel, if it exists. If not, it will ask the panel to create a new runtime ID, then create a new control reference linked to that ID.
        /// </summary>
        /// <param name="subpartRuntimeIdPropertyName">The name of the runtimeId property on the JavaScript object. This only needs to be unique as a property on a given control</param>
        /// <param name="proxyKind">The kind of native proxy to create, for HtmlUIValue this is "PanelCommon/UIValue/Proxy"</param>
        protected ControlReference GetOrCreateAndRegisterHtmlControlSubpartReference(string subpartRuntimeIdPropertyName, string proxyKind)
        {
            return GetOrCreateAndRegisterHtmlControlSubpartReference(subpartRuntimeIdPropertyName, proxyKind, null, Enumerable.Empty<DependencyProperty>());
        }

        /// <summary>
        /// Gets the subpart control reference (within an HtmlPanelControlElement) with the specified property name. It will read the runtime id property on the javascript proxy, getting
        /// the control reference linked to that panel, if it exists. If not, it will ask the panel to create a new runtime ID, then create a new control reference linked to that ID.
        /// </summary>
        /// <param name="subpartRuntimeIdPropertyName">The name of the runtimeId property on the JavaScript object. This only needs to be unique as a property on a given control</param>
        /// <param name="proxyKind">The kind of native proxy to create, for HtmlUIValue this is "PanelCommon/UIValue/Proxy"</param>
        /// <param name="dependencyObject">An object that contains properties to be forwarded (currently only works with a single DependencyObject)</param>
        /// <param name="dependencyProperties">The set of dependency properties to forward</param>
        protected ControlReference GetOrCreateAndRegisterHtmlControlSubpartReference(string subpartRuntimeIdPropertyName, string proxyKind, DependencyObject dependencyObject, IEnumerable<DependencyProperty> dependencyProperties)
        {
            var htmlPanelControl = ((HtmlPanelControlElement)ProxiedObject).PanelControl;
            // A quick check off the UI thread first. The id is read again inside the UI-thread
            // invocation below, because another caller may have created the subpart in between.
            var subpartControlId = GetHtmlProperty<uint>(subpartRuntimeIdPropertyName);
            if (Owner.TryGetControlReference(subpartControlId, out var subpartControlReference))
            {
                return subpartControlReference;
            }

            subpartControlReference = InvokeAsync(async () =>
            {
                subpartControlId = await GetHtmlPropertyAsync<uint>(subpartRuntimeIdPropertyName);
                if (Owner.TryGetControlReference(subpartControlId, out subpartControlReference))
                {
                    return subpartControlReference;
                }

                // An id of 0 means the panel has no subpart yet. A new runtime id is created and
                // pushed to JavaScript with a flush before any element is built for it.
                if (subpartControlId == 0)
                {
                    subpartControlId = Owner.GetNextRuntimeIdentifier();

                    // Inform the JavaScript proxy of the runtime id we created...
                    await SetPackedHtmlPropertyAsync(subpartRuntimeIdPropertyName, subpartControlId, scheduleNow: true);
                }

                var htmlPanelControlElement = htmlPanelControl.CreateNewElement(subpartControlId);

                // Copy over any properties that should be forwarded from the dependency object
                if (dependencyObject != null)
                {
                    // The values are read from the source object at creation time only. Later
                    // changes are not forwarded by this code.
                    foreach (var property in dependencyProperties)
                    {
                        var dependencyPropertyValue = dependencyObject.GetValue(property);
                        htmlPanelControlElement.SetValue(property, dependencyPropertyValue);
                    }
                }

                subpartControlReference = Owner.GetOrCreateHtmlControlReference(htmlPanelControlElement, proxyKind, subpartControlId);
                return subpartControlReference;
            }).SynchronouslyWait();

            return subpartControlReference;
        }

        /// <summary>
        /// Invokes the action to get the value of a property in the appropriate thread context.
        /// </summary>
        /// <typeparam name="T">Return type of the property value type.</typeparam>
        /// <param name="getter">Func that gets the value of a property.</param>
        /// <returns>The property value.</returns>
        protected T InvokeGetter<T>(Func<T> getter)
        {
            var result = default(T);
            ExceptionDispatchInfo failure = null;

            Host.Dispatcher.InvokeIfNecessary(PlatformDispatcherPriority.Render, () =>
            {
                try
                {
                    // Queued setters are flushed before reading, so the getter sees earlier sets
                    // made through scheduled setters.
                    if (Owner != null)
                    {
                        Owner.FlushSetters();
                    }

                    result = getter();
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    failure = ExceptionDispatchInfo.Capture(ex);
                }
            }, description: nameof(InvokeGetter));

            if (failure != null)
            {
                failure.Throw();
            }

            return result;
        }

        /// <summary>
        /// Invokes a delegate obtaining a property value. This delegate can be a setter and may 
        /// get property values and send dynamic callbacks.
        /// </summary>
        /// <typeparam name="T">Return type of the dispatched delegate.</typeparam>
        /// <param name="getter">Delegate that gets the value of a property.</param>
        /// <returns>The property value.</returns>
        protected Task<T> InvokeSetterAsync<T>(Func<Task<T>> getter)
        {
            return InvokeAsync(getter);
        }

        /// <summary>
        /// Invokes a delegate obtaining a property value.
        /// </summary>
        /// <typeparam name="T">Return type of the dispatched delegate.</typeparam>
        /// <param name="getter">Delegate that gets the value of a property.</param>
        /// <returns>The property value.</returns>
        protected Task<T> InvokeGetterAsync<T>(Func<Task<T>> getter)
        {
            return InvokeAsync(getter);
        }

        /// <summary>
        /// Invokes the action to get the value of a property in the appropriate thread context
        /// and waits for result.
        /// </summary>
        /// <typeparam name="T">Return type of the property value type.</typeparam>
        /// <param name="getter">Asynchronous function to get the value of a property.</param>
        /// <returns>The result from getter.</returns>
        protected T InvokeAsyncGetter<T>(Func<Task<T>> getter)
        {
            return InvokeGetterAsync(getter).SynchronouslyWait();
        }

        /// <summary>
        /// Invokes an asynchronous method
        /// </summary>
        /// <param name="method">Asynchronous method to perform</param>
        /// <returns>Task for the async method.</returns>
        protected Task InvokeMethodAsync(Func<Task> method)
        {
            // Wraps a Task with no result so it can reuse the Task<T> dispatcher path. The bool
            // value is ignored.
            return InvokeAsync(async () =>
            {
                await method();
                return true;
            });
        }

        private Task<T> InvokeAsync<T>(Func<Task<T>> action)
        {
            var resultSource = new TaskCompletionSource<T>();

            // Queued with BeginInvoke, not invoked inline, so the delegate always runs after work
            // already on the dispatcher. Setters queued on the owner are flushed first, so the
            // action sees every earlier set. Failures go into the returned task instead of being
            // thrown on the dispatcher.
            Host.Dispatcher.BeginInvokeIfNecessary(PlatformDispatcherPriority.Render, () => true, async () =>
            {
                try
                {
                    // Flush anything before we do the requested method
                    if (Owner != null)
                    {
                        Owner.FlushSetters();
                    }

                    var result = await action();
                    // The result or failure only reaches callers through resultSource. Callers
                    // that block with SynchronouslyWait stay blocked until one of the two calls
                    // runs.
                    resultSource.SetResult(result);
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    resultSource.SetException(ex);
                }
            }, description: nameof(InvokeAsync));

            return resultSource.Task;
        }

        /// <summary>
        /// Invokes the provided method within the appropriate thread context and waits for the operation to complete.
        /// </summary>
        /// <param name="method">The method to execute.</param>
        protected void InvokeMethod(Action method)
        {
            // LabVIEW just read some value or initiated some action - these are all semi-immediate. 
            // Could be started by a randomly selected idle thread or the UI thread
            InvokeMethod(PlatformDispatcherPriority.Render, method);
        }

        /// <summary>
        /// Invokes the provided method within the appropriate thread context with the specified priority. 
        /// Waits for the operation to complete.
        /// </summary>
        /// <param name="priority">The priority of invoking specified method.</param>
        /// <param name="method">The method to execute.</param>
        protected void InvokeMethod(PlatformDispatcherPriority priority, Action method)
        {
            // Only priorities from SystemIdle to Render, the default, are accepted.
            VerifyPriorityForMethodCall(priority);

            ExceptionDispatchInfo failure = null;

            Host.Dispatcher.InvokeIfNecessary(priority, () =>
            {
                try
                {
                    if (Owner != null)
                    {
                        Owner.FlushSetters();
                    }

                    method();
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    failure = ExceptionDispatchInfo.Capture(ex);
                }
            }, description: nameof(InvokeMethod));

            if (failure != null)
            {
                failure.Throw();
            }
        }

        /// <summary>
        /// Invokes the provided method within the appropriate thread context and waits for the operation to complete.
        /// </summary>
        /// <typeparam name="T">Type of parameter used to invoke method.</typeparam>
        /// <typeparam name="TResult">Return type of specified method.</typeparam>
        /// <param name="method">The method to execute.</param>
        /// <param name="parameter">The parameter used to invoke specified method.</param>
        /// <returns>Result returned by specified method.</returns>
        protected TResult InvokeMethod<T, TResult>(Func<T, TResult> method, T parameter)
        {
            return InvokeMethod<T, TResult>(PlatformDispatcherPriority.Render, method, parameter);
        }

        /// <summary>
        /// Invokes the provided method within the appropriate thread context with the specified priority. 
        /// Waits for the operation to complete.
        /// </summary>
        /// <typeparam name="T">Type of parameter used to invoke method.</typeparam>
        /// <typeparam name="TResult">Return type of specified method.</typeparam>
        /// <param name="method">The method to execute.</param>
        /// <param name="parameter">The parameter used to invoke specified method.</param>
        /// <param name="priority">The priority of invoking specified method.</param>
        /// <returns>Result returned by specified method.</returns>
        protected TResult InvokeMethod<T, TResult>(PlatformDispatcherPriority priority, Func<T, TResult> method, T parameter)
        {
            // The parameter is captured in a closure so the single-result overload can do the
            // dispatch, flush and exception handling.
            Func<TResult> operation = () => method(parameter);
            return InvokeMethod(priority, operation);
        }

        /// <summary>
        /// Invokes the provided method within the appropriate thread context and waits for the operation to complete.
        /// </summary>
        /// <typeparam name="TResult">Return type of specified method.</typeparam>
        /// <param name="method">The method to execute.</param>
        /// <returns>Result returned by specified method.</returns>
        protected TResult InvokeMethod<TResult>(Func<TResult> method)
        {
            return InvokeMethod(PlatformDispatcherPriority.Render, method);
        }

        /// <summary>
        /// Invokes the provided method within the appropriate thread context with the specified priority. 
        /// Waits for the operation to complete.
        /// </summary>
        /// <typeparam name="TResult">Return type of specified method.</typeparam>
        /// <param name="method">The method to execute.</param>
        /// <param name="priority">The priority of invoking specified method.</param>
        /// <returns>Result returned by specified method.</returns>
        protected TResult InvokeMethod<TResult>(PlatformDispatcherPriority priority, Func<TResult> method)
        {
            VerifyPriorityForMethodCall(priority);

            TResult result = default(TResult);
            ExceptionDispatchInfo failure = null;

            Host.Dispatcher.InvokeIfNecessary(priority, () =>
            {
                try
                {
                    if (Owner != null)
                    {
                        Owner.FlushSetters();
                    }

                    result = method();
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    failure = ExceptionDispatchInfo.Capture(ex);
                }
            }, description: nameof(InvokeMethod));

            if (failure != null)
            {
                failure.Throw();
            }

            return result;
        }

        private void VerifyPriorityForMethodCall(PlatformDispatcherPriority priority)
        {
            // Range check on the enum order: anything below SystemIdle or above Render is rejected
            // with ArgumentException.
            if (priority < PlatformDispatcherPriority.SystemIdle || priority > PlatformDispatcherPriority.Render)
            {
                throw new ArgumentException("Can't dispatch higher than Render priority level.");
            }
        }
    }
}
