using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.PanelRuntime;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using Type = System.Type;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// The proxy class that represents a digital waveform viewer.
    /// </summary>
    [HasLocalizableResources("DigitalWaveformViewerProxy")]
    public class DigitalWaveformViewerProxy : DigitalTableProxy
    {
        /// <summary>
        /// Kept separate from the base field of the same name; both are read from the same attached
        /// property.
        /// </summary>
        string _valueTypeDescriptor;

        /// <summary>
        /// The custom diagram type id of the value of the digital waveform viewer.
        /// </summary>
        public new const string ValueCustomDiagramTypeId = "DigitalWaveformViewerProxy_Value";

        /// <inheritdoc/>
        protected override void Initialize(NationalInstruments.Composition.ICompositionHost host,
            DependencyObject control,
            [AllowNull]FrontPanelRuntimeOwner owner)
        {
            base.Initialize(host, control, owner);

            _valueTypeDescriptor = PanelRuntimeAttachedProperties.GetValueProxyTypeDescriptor(ProxiedObject);
        }

        /// <summary>
        /// Gets the digital waveform of the digital waveform viewer.
        /// </summary>
        [CustomDiagramTypeId(DigitalWaveformViewerProxy.ValueCustomDiagramTypeId)]
        public new Int64 Value
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() =>
                {
                    // The viewer is a DigitalTable: its waveform is the table's DigitalData.
                    DigitalWaveform data = ((DigitalWaveformViewer)ProxiedObject).DigitalData;
                    return (Owner.ExecutableFunction as IDotNetExecutionSupport).CopyToNativeBuffer(_valueTypeDescriptor, data).ToInt64();
                });
            }
        }

        /// <summary>
        /// Sets the value of the digital waveform viewer.
        /// </summary>
        [CustomDiagramTypeId(DigitalWaveformViewerProxy.ValueCustomDiagramTypeId)]
        public new Int64 ValueSignaling
        {
            set
            {
                ThrowUnsupportedIfOnHtml();
                var native = Owner.ExecutableFunction as IDotNetExecutionSupport;
                // The native buffer is unflattened before the setter runs; if it is not a
                // DigitalWaveform, "as" yields null and null is assigned.
                var data = native.UnflattenToManagedData(_valueTypeDescriptor, new IntPtr(value)) as DigitalWaveform;
                // Value-changed events are not suppressed here, unlike the table's Value setter.
                ForceInvokeSetter(() => ((DigitalWaveformViewer)ProxiedObject).DigitalData = data, false, true, nameof(ValueSignaling));
            }
        }
    }

    /// <summary>
    /// A proxy that represents the DigitalWaveformViewer control.
    /// </summary>
    [ExportControlReferenceProxyFactory(DigitalWaveformViewerProxyFactory.ProxyKind)]
    public class DigitalWaveformViewerProxyFactory : ControlReferenceProxyFactory<DigitalWaveformViewerProxy>
    {
        /// <summary>
        /// The control proxy kind for this proxy
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.DigitalWaveformViewer";

        /// <summary>
        /// A method used to instantiate the DigitalWaveformViewer control proxy
        /// </summary>
        /// <param name="modelId">SLE Model Id</param>
        /// <param name="executable">Executable Interface</param>
        public static DigitalWaveformViewerProxy FindOrCreateProxy(Int32 modelId, IPanelExecutable executable)
        {
            return (DigitalWaveformViewerProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// A method used to reference this DigitalWaveformViewer control proxy
        /// </summary>
        /// <param name="modelId">SLE Model Id</param>
        /// <param name="executable">Executable Interface</param>
        public static UInt32 FindOrCreateProxyReference(Int32 modelId, IPanelExecutable executable)
        {
            return (UInt32)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
