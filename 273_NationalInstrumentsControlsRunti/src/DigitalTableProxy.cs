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
    /// The proxy class that represents a digital table.
    /// </summary>
    [HasLocalizableResources("DigitalTableProxy")]
    public class DigitalTableProxy : ControlProxy
    {
        /// <summary>
        /// Descriptor of the native value type, read once at initialization and used for both
        /// copying out and unflattening.
        /// </summary>
        string _valueTypeDescriptor;

        /// <summary>
        /// The custom diagram type id of the value of the digital table.
        /// </summary>
        public const string ValueCustomDiagramTypeId = "DigitalTableProxy_Value";

        /// <inheritdoc/>
        protected override void Initialize(NationalInstruments.Composition.ICompositionHost host,
            DependencyObject control,
            [AllowNull]FrontPanelRuntimeOwner owner)
        {
            base.Initialize(host, control, owner);

            _valueTypeDescriptor = PanelRuntimeAttachedProperties.GetValueProxyTypeDescriptor(ProxiedObject);
        }

        /// <summary>
        /// Gets the digital waveform of the digital table.
        /// </summary>
        [CustomDiagramTypeId("DigitalTableProxy_Value")]
        public Int64 Value
        {
            get 
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() =>
                {
                    // The waveform is copied into a new native buffer on each read and its address
                    // returned.
                    DigitalWaveform data = ((DigitalTable)ProxiedObject).DigitalData;
                    return (Owner.ExecutableFunction as IDotNetExecutionSupport).CopyToNativeBuffer(_valueTypeDescriptor, data).ToInt64();
                });
            }
            set 
            {
                ThrowUnsupportedIfOnHtml();
                IDotNetExecutionSupport native = Owner.ExecutableFunction as IDotNetExecutionSupport;
                // A buffer that does not unflatten to a DigitalWaveform produces null through
                // "as", and that null is stored.
                DigitalWaveform data = native.UnflattenToManagedData(_valueTypeDescriptor, new IntPtr(value)) as DigitalWaveform;
                ForceInvokeSetter(() =>
                {
                    // Events are suppressed so a programmatic Value write does not raise
                    // value-changed; ValueSignaling omits this to let them fire.
                    using (Owner?.DisableValueChangedEvents())
                    {
                        ((DigitalTable)ProxiedObject).DigitalData = data;
                    }
                }, false, true, nameof(Value));
            }
        }
        /// <summary>
        /// Sets the digital waveform of the digital table.
        /// </summary>
        [CustomDiagramTypeId("DigitalTableProxy_Value")]
        public Int64 ValueSignaling
        {
            set 
            {
                ThrowUnsupportedIfOnHtml();
                // Same conversion as Value; the two setters differ only in whether value-changed
                // events fire.
                var native = Owner.ExecutableFunction as IDotNetExecutionSupport;
                var data = native.UnflattenToManagedData(_valueTypeDescriptor, new IntPtr(value)) as DigitalWaveform;
                ForceInvokeSetter(() => ((DigitalTable)ProxiedObject).DigitalData = data, false, true, nameof(ValueSignaling));
            }
        }
    }

    /// <summary>
    /// A proxy that represents the DigitalTable control.
    /// </summary>
    [ExportControlReferenceProxyFactory(DigitalTableProxyFactory.ProxyKind)]
    public class DigitalTableProxyFactory : ControlReferenceProxyFactory<DigitalTableProxy>
    {
        /// <summary>
        /// The control proxy kind for this proxy
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.DigitalTable";

        /// <summary>
        /// A method used to instantiate the DigitalTableProxy control proxy
        /// </summary>
        /// <param name="modelId">SLE Model Id</param>
        /// <param name="executable">Executable Interface</param>
        public static DigitalTableProxy FindOrCreateProxy(Int32 modelId, IPanelExecutable executable)
        {
            // The cast throws InvalidCastException if the model id resolves to a control of
            // another proxy kind.
            return (DigitalTableProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }


        /// <summary>
        /// A method used to reference this DigitalTableProxy control proxy
        /// </summary>
        /// <param name="modelId">SLE Model Id</param>
        /// <param name="executable">Executable Interface</param>
        public static UInt32 FindOrCreateProxyReference(Int32 modelId, IPanelExecutable executable)
        {
            return (UInt32)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
