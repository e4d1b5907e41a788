using System;
using System.Diagnostics;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Base proxy for waveform viewer controls.
    /// </summary>
    [HasLocalizableResources("WaveformViewerBaseProxy")]
    public class WaveformViewerBaseProxy : ControlProxy
    {
        /// <summary>
        /// Proxy method for proxied waveform viewer's Size property.
        /// </summary>
        [CustomDiagramTypeId("GObjectProxy_Size")]
        public override long Size
        {
            get
            {
                // Overridden only to attach the GObjectProxy_Size diagram type id; behavior is the
                // base Size.
                return base.Size;
            }
        }
    }

    /// <summary>
    /// WaveformViewer Proxy
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("WaveformViewerProxy")]
    public class WaveformViewerProxy : WaveformViewerBaseProxy
    {
        protected override void Initialize(NationalInstruments.Composition.ICompositionHost host, DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            base.Initialize(host, control, owner);
            // Both Value and ValueSignaling marshal through this descriptor; the assert only
            // catches a missing descriptor in debug builds.
            _valueTypeDescriptor = PanelRuntimeAttachedProperties.GetValueProxyTypeDescriptor(ProxiedObject);
            Debug.Assert(_valueTypeDescriptor != null, "Value type is not specified for WaveformViewer Proxy.");
        }

        /// <summary>
        /// Proxy method for Value Proxy Property
        /// </summary>	
        [GetTypeForDynamicPropertySymbol(nameof(Value))]
        public long Value
        {
            get
            {
                // Waveform marshaling is rejected on HTML panels before any cast or conversion.
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter<long>(delegate()
                {
                    // WaveformData is read inside the getter delegate, so the read and the native
                    // copy happen together.
                    object waveformData = ((NationalInstruments.Controls.WaveformViewer)ProxiedObject).WaveformData;
                    object executableFunction = Owner.ExecutableFunction as IDotNetExecutionSupport;
                    Debug.Assert(executableFunction != null, "ExecutableFunction does not meet expectations.");
                    IDotNetExecutionSupport executionSupport = (IDotNetExecutionSupport)executableFunction;

                    // The long returned is the address of the native buffer holding the copied
                    // waveform.
                    return executionSupport.CopyToNativeBuffer(_valueTypeDescriptor, waveformData).ToInt64();
                });
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                // The cast throws InvalidCastException in release builds when the interface is
                // missing; the assert only reports it in debug.
                object executableFunction = Owner.ExecutableFunction as IDotNetExecutionSupport;
                Debug.Assert(executableFunction != null, "ExecutableFunction does not meet expectations.");
                IDotNetExecutionSupport executionSupport = (IDotNetExecutionSupport)executableFunction;
                // Unflattening happens on the caller's thread; only the assignment is dispatched
                // to the UI thread.
                object dataAsWaveformData = executionSupport.UnflattenToManagedData(_valueTypeDescriptor, new IntPtr(value));
                ForceInvokeSetter(delegate ()
                {
                    // Suppresses value-changed events so a Value write does not signal; if Owner
                    // is null the write still happens, unsuppressed.
                    using (Owner?.DisableValueChangedEvents())
                    {
                        ((NationalInstruments.Controls.WaveformViewer)ProxiedObject).WaveformData = dataAsWaveformData;
                    }
                }, nameof(Value));
            }
        }

        /// <summary>
        /// Proxy method for Value Proxy Property with signaling
        /// </summary>	
        [GetTypeForDynamicPropertySymbol(nameof(Value))]
        public long ValueSignaling
        {
            set
            {
                // Differs from the Value setter only in leaving value-changed events enabled
                // during the write.
                ThrowUnsupportedIfOnHtml();
                object executableFunction = Owner.ExecutableFunction as IDotNetExecutionSupport;
                Debug.Assert(executableFunction != null, "ExecutableFunction does not meet expectations.");
                IDotNetExecutionSupport executionSupport = (IDotNetExecutionSupport)executableFunction;
                object dataAsWaveformData = executionSupport.UnflattenToManagedData(_valueTypeDescriptor, new IntPtr(value));
                // The last argument is the property name passed to the setter, kept distinct from
                // Value.
                ForceInvokeSetter(delegate ()
                {
                    ((NationalInstruments.Controls.WaveformViewer)ProxiedObject).WaveformData = dataAsWaveformData;
                }, "ValueSignaling");
            }
        }

        /// <summary>
        /// Set in Initialize and read by both Value accessors.
        /// </summary>
        private string _valueTypeDescriptor;
    }

    /// <summary>
    /// Class of the factory to export WaveformViewer reference proxy.
    /// </summary>
    [ExportControlReferenceProxyFactory(WaveformViewerProxyFactory.ProxyKind)]
    public class WaveformViewerProxyFactory : ControlReferenceProxyFactory<WaveformViewerProxy>
    {
        /// <summary>
        /// Control type for WaveformViewer
        /// </summary>
        public const string ProxyKind = @"NationalInstruments.Controls.WaveformViewer";

        /// <summary>
        /// Function to Export WaveformViewer control reference proxy.
        /// </summary>
        /// <param name="modelId">Model identifier will be the instance model identifier shared across target.</param>
        /// <param name="executable">Executable from IPanelExecutable that contains the control reference.</param>
        /// <returns>WaveformViewerProxy corresponding to model identifier and Executable function.</returns>
        public static WaveformViewerProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            return (WaveformViewerProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Function to Export WaveformViewer control reference proxy's reference.
        /// </summary>
        /// <param name="modelId">Model identifier will be the instance model identifier shared across target.</param>
        /// <param name="executable">Executable from IPanelExecutable that contains the control reference.</param>
        /// <returns>Reference of the WaveformViewerProxy corresponding to model identifier.</returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
