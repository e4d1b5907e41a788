using System;
using System.Diagnostics;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// VariantControl Proxy
    /// </summary>
    [HasLocalizableResources("VariantProxy")]
    public class VariantProxy : ControlProxy
    {
        /// <summary>
        /// Custom Diagram Type Id for the ValueType Property
        /// </summary>
        public const string ValueCustomDiagramTypeId = @"VariantProxy_Value";
        /// <summary>
        /// Type descriptor read from the panel's attached property at Initialize; both Value
        /// accessors marshal through it, so they must not run before Initialize.
        /// </summary>
        private string _valueTypeDescriptor;

        protected override void Initialize(NationalInstruments.Composition.ICompositionHost host, DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            base.Initialize(host, control, owner);
            // Read after base.Initialize because ProxiedObject is set there.
            _valueTypeDescriptor = PanelRuntimeAttachedProperties.GetValueProxyTypeDescriptor(ProxiedObject);
        }

        /// <summary>
        /// Proxy method for Value Proxy Property 
        /// Value propery from Variant Control
        /// </summary>	
        [CustomDiagramTypeId(ValueCustomDiagramTypeId)]
        public long Value
        {
            get
            {
                // Variant values are only marshaled for non-HTML panels; an HTML panel throws
                // before any conversion is attempted.
                ThrowUnsupportedIfOnHtml();
                // The returned long is the native pointer produced by CopyToNativeBuffer, not the
                // variant's value itself.
                return InvokeGetter<long>(delegate()
                {
                    NIVariant variantValue = ((NationalInstruments.Controls.VariantControl)ProxiedObject).VariantValue;
                    // The cast throws if ExecutableFunction is not IDotNetExecutionSupport; the
                    // conversion runs inside the InvokeGetter delegate, on whatever thread
                    // InvokeGetter chooses.
                    return ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(_valueTypeDescriptor, variantValue).ToInt64();
                });
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                // Unflattening runs on the calling thread before dispatch, so only the managed
                // result is captured by the UI delegate.
                IDotNetExecutionSupport executionSupport = (IDotNetExecutionSupport)Owner.ExecutableFunction;
                object data = executionSupport.UnflattenToManagedData(_valueTypeDescriptor, new IntPtr(value));
                // A result that is not an NIVariant becomes null and is assigned as a null variant
                // rather than throwing.
                NIVariant dataAsVariantValue = data as NIVariant;
                ForceInvokeSetter(delegate ()
                {
                    // Value-changed events are disabled here so a plain Value write raises no
                    // change event; ValueSignaling omits this block so its write does raise one.
                    // The null-conditional leaves events enabled when Owner is null.
                    using (Owner?.DisableValueChangedEvents())
                    {
                        ((NationalInstruments.Controls.VariantControl)ProxiedObject).VariantValue = dataAsVariantValue;
                    }
                }, "Value");
            }
        }

        /// <summary>
        /// Proxy method for Value Proxy Property with signaling
        /// </summary>	
        [CustomDiagramTypeId(NationalInstruments.Controls.Runtime.VariantProxy.ValueCustomDiagramTypeId)]
        public long ValueSignaling
        {
            set
            {
                ThrowUnsupportedIfOnHtml();
                // Unlike Value, this path asserts the interface in debug builds; the following
                // cast still throws in release if it is missing.
                object variantValueObject = Owner.ExecutableFunction as IDotNetExecutionSupport;
                Debug.Assert(variantValueObject != null, "ExecutableFunction does not meet expectations.");
                IDotNetExecutionSupport executionSupport = (IDotNetExecutionSupport)variantValueObject;
                object data = executionSupport.UnflattenToManagedData(_valueTypeDescriptor, new IntPtr(value));
                NIVariant dataAsVariantValue = data as NIVariant;
                // Same write as Value without disabling value-changed events, which is what makes
                // this the signaling variant.
                ForceInvokeSetter(delegate ()
                {
                    ((NationalInstruments.Controls.VariantControl)ProxiedObject).VariantValue = dataAsVariantValue;
                }, "ValueSignaling");
            }
        }
    }

    /// <summary>
    /// Class of the factory to export VariantControl reference proxy.
    /// </summary>
    [ExportControlReferenceProxyFactory(VariantProxyFactory.ProxyKind)]
    public class VariantProxyFactory : ControlReferenceProxyFactory<VariantProxy>
    {
        /// <summary>
        /// Control type for Variant Control
        /// </summary>
        public const string ProxyKind = @"NationalInstruments.Controls.VariantControl";

        /// <summary>
        /// Function to Export VariantControl control reference proxy.
        /// </summary>
        /// <param name="modelId">Model identifier will be the instance model identifier shared across target.</param>
        /// <param name="executable">Executable from IPanelExecutable that contains the control reference.</param>
        /// <returns>VariantProxy corresponding to model identifier and Executable function.</returns>
        public static VariantProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // Returns the existing proxy for this model id and executable, creating one if none
            // exists.
            return (VariantProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Function to Export VariantControl control reference proxy's reference.
        /// </summary>
        /// <param name="modelId">Model identifier will be the instance model identifier shared across target.</param>
        /// <param name="executable">Executable from IPanelExecutable that contains the control reference.</param>
        /// <returns>Reference of the VariantProxy corresponding to model identifier.</returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // The control reference is narrowed to uint for the exported signature.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
