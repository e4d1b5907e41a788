/*
 * Exposes a timestamp text box's value to the execution side as a native buffer address holding a
 * precision timestamp. Initialize captures the value type descriptor, which both properties use to
 * flatten and unflatten. Reading copies the control's CoercedValue into a native buffer and
 * returns its address. Writing, through either Value or ValueSignaling, unflattens a
 * PrecisionDateTime and assigns it to the control's Value.
 */
using System;
using NationalInstruments.Controls;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// A proxy for the TimeStampTextBox.
    /// </summary>
    [HasLocalizableResources("TimeStampTextBoxProxy")]
    public partial class TimeStampTextBoxProxy : ControlProxy
    {
        /// <summary>
        /// Custom diagram type id for the TimeStampTextBoxProxy_Value CustomProperty.
        /// </summary>
        public const string ValueCustomDiagramTypeId = "TimeStampTextBoxProxy_Value";

        /// <summary>
        /// Descriptor for the timestamp type; set in Initialize and used by every read and write.
        /// </summary>
        private string _valueTypeDescriptor;

        /// <inheritdoc />
        protected override void Initialize(NationalInstruments.Composition.ICompositionHost host, System.Windows.DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            base.Initialize(host, control, owner);

            // Captured once after base initialization; the accessors below depend on it being set.
            _valueTypeDescriptor = PanelRuntimeAttachedProperties.GetValueProxyTypeDescriptor(ProxiedObject);
        }

        /// <summary>
        /// Gets the control represented by this proxy.
        /// </summary>
        internal TimeStampTextBoxPrecisionDateTime View => (TimeStampTextBoxPrecisionDateTime)ProxiedObject;

        /// <summary>
        /// Sets or gets the value of timestamp
        /// </summary>
        [CustomDiagramTypeId(ValueCustomDiagramTypeId)]
        public long Value
        {
            get
            {
                ThrowUnsupportedIfOnHtml();

                return InvokeGetter(() =>
                {
                    IDotNetExecutionSupport dotNetExecutionSupport = Owner.ExecutableFunction as IDotNetExecutionSupport;
                    // The getter copies CoercedValue while both setters assign Value, so a read
                    // after a write returns whatever CoercedValue holds.
                    IntPtr refNum = dotNetExecutionSupport.CopyToNativeBuffer(_valueTypeDescriptor, View.CoercedValue);

                    return refNum.ToInt64();
                });
            }

            set
            {
                ThrowUnsupportedIfOnHtml();

                IDotNetExecutionSupport dotNetExecutionSupport = Owner.ExecutableFunction as IDotNetExecutionSupport;

                // The cast requires the unflattened data to be a PrecisionDateTime; it runs before
                // ForceInvokeSetter, so only the assignment happens inside it.
                var data = (NationalInstruments.PrecisionDateTime)dotNetExecutionSupport.UnflattenToManagedData(_valueTypeDescriptor, new IntPtr(value));

                ForceInvokeSetter(() =>
                {
                    View.Value = data;
                });
            }
        }

        /// <summary>
        /// Sets the value in a signaling manner.
        /// </summary>
        [CustomDiagramTypeId(ValueCustomDiagramTypeId)]
        public long ValueSignaling
        {
            set
            {
                ThrowUnsupportedIfOnHtml();

                IDotNetExecutionSupport dotNetExecutionSupport = (IDotNetExecutionSupport)Owner.ExecutableFunction;

                // Same unflatten-and-cast steps as the Value setter, again done outside
                // ForceInvokeSetter.
                var data = (NationalInstruments.PrecisionDateTime)dotNetExecutionSupport.UnflattenToManagedData(_valueTypeDescriptor, new IntPtr(value));

                ForceInvokeSetter(() =>
                {
                    View.Value = data;
                });
            }
        }
    }
}
