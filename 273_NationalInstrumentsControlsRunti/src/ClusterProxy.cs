/*
 * Exposes a cluster control's value to the runtime as an Int64 that holds a native buffer pointer.
 * Initialize caches the value type descriptor, and each Value and ValueSignaling access passes
 * that descriptor either to the HTML panel property helpers or to IDotNetExecutionSupport, which
 * copies to a native buffer on read and unflattens to managed data on write. Initialize must
 * therefore run before any property is used. The Value setter suppresses value-changed events
 * while assigning, while the ValueSignaling setter does not.
 */
using System;
using System.Windows;

using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// DotNet representation of native ClusterProxy.
    /// The ClusterProxy is necessary for clusters that have a variant data 
    /// or .NET as one of the contents.
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("ClusterProxy")]
    public class ClusterProxy : ClusterBaseProxy
    {
        private string _valueTypeDescriptor;

        ///<inheritdoc/>
        protected override void Initialize(ICompositionHost host, DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            base.Initialize(host, control, owner);
            // Read once here and reused afterwards, so a later change to this attached property is
            // not picked up by this proxy.
            _valueTypeDescriptor = PanelRuntimeAttachedProperties.GetValueProxyTypeDescriptor(ProxiedObject);
        }

        /// <summary>
        /// Gets or sets the cluster flattened to XML buffer.
        /// </summary>
        [GetTypeForDynamicPropertySymbol("Value")]
        public Int64 Value
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty(nameof(Value), _valueTypeDescriptor).ToInt64();
                }
                else
                {
                    // The result is the address of a native buffer filled from the cluster's
                    // managed value, returned as a number rather than the data itself.
                    return InvokeAsyncGetter<Int64>(async delegate { return (Owner.ExecutableFunction as IDotNetExecutionSupport).CopyToNativeBuffer(_valueTypeDescriptor, ((Cluster)ProxiedObject).Value).ToInt64(); });
                }
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    SetPackedHtmlValueProperty(nameof(Value), _valueTypeDescriptor, new IntPtr(value));
                }
                else
                {
                    // Blocking on the async setter means the property setter returns only after
                    // the new cluster has been assigned.
                    AsyncHelpers.SynchronouslyWait(InvokeSetterAsync(async delegate
                    {
                        // Events are disabled only for the assignment, so this write does not
                        // raise a value-changed notification; a null Owner gives a null using
                        // target, which C# allows.
                        using (Owner?.DisableValueChangedEvents())
                        {
                            ICluster setValue = (Owner.ExecutableFunction as IDotNetExecutionSupport).UnflattenToManagedData(_valueTypeDescriptor, new IntPtr(value)) as ICluster;
                            ((Cluster)ProxiedObject).Value = setValue;
                        }
                        return true;
                    }));
                }
            }
        }

        /// <summary>
        /// Value changed notification in the editor
        /// </summary>
        [GetTypeForDynamicPropertySymbol("Value")]
        public Int64 ValueSignaling
        {
            set
            {
                if (IsOnHtmlPanel)
                {
                    SetPackedHtmlValueSignalingProperty(nameof(Value), _valueTypeDescriptor, new IntPtr(value));
                }
                else
                {
                    IDotNetExecutionSupport executionSupport = Owner.ExecutableFunction as IDotNetExecutionSupport;
                    // Unlike Value, the buffer is unflattened before ForceInvokeSetter, so only
                    // the assignment runs inside the setter delegate.
                    ICluster newValue = executionSupport.UnflattenToManagedData(_valueTypeDescriptor, new IntPtr(value)) as ICluster;

                    ForceInvokeSetter(delegate
                    {
                        ((Cluster)ProxiedObject).Value = newValue;
                    }, false, true, nameof(ValueSignaling));
                }
            }
        }
    }
}
