using System;
using System.Collections;
using System.Linq;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// This proxy is a runtime adapter for the DataGrid class. It provides the
    /// runtime methods to access the properties of the control from
    /// the diagram.
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("DataGridProxy")]
    public class DataGridProxy : DataGridBaseProxy
    {
        /// <summary>
        /// The same name is used as the HTML property key, the dynamic type symbol and the setter's
        /// reported property name, so changing it affects all three.
        /// </summary>
        private const string _valuePropertyName = "Value";
        private string _valueTypeDescriptor;

        /// <inheritdoc />
        protected override void Initialize(Composition.ICompositionHost host, System.Windows.DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            base.Initialize(host, control, owner);
            _valueTypeDescriptor = PanelRuntimeAttachedProperties.GetValueProxyTypeDescriptor(ProxiedObject);
        }

        /// <summary>
        /// Gets or sets the contents of the DataGrid control.
        /// </summary>
        [GetTypeForDynamicPropertySymbol(_valuePropertyName)]
        public long Value
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return this.GetHtmlProperty(_valuePropertyName, _valueTypeDescriptor).ToInt64();
                }

                return InvokeGetter(() =>
                {
                    var data = ((DataGrid)View).ItemsSource;
                    return ((IDotNetExecutionSupport)Owner.ExecutableFunction)
                        .CopyToNativeBuffer(_valueTypeDescriptor, data).ToInt64();
                });
            }

            set
            {
                if (IsOnHtmlPanel)
                {
                    this.SetPackedHtmlValueProperty(_valuePropertyName, _valueTypeDescriptor, (IntPtr)value);
                    return;
                }

                var exe = (IDotNetExecutionSupport)Owner.ExecutableFunction;
                // A buffer that is not an IList becomes null and clears ItemsSource.
                var data = exe.UnflattenToManagedData(_valueTypeDescriptor, new IntPtr(value)) as IList;
                ForceInvokeSetter(() =>
                {
                    // Value-changed events are suppressed only for this assignment; the
                    // null-conditional skips suppression when there is no owner.
                    using (Owner?.DisableValueChangedEvents())
                    {
                        ((DataGrid)View).ItemsSource = data;
                    }
                }, false, true, _valuePropertyName);
            }
        }

        /// <summary>
        /// Sets the contents of the DataGrid control with value change events enabled.
        /// </summary>
        [GetTypeForDynamicPropertySymbol(_valuePropertyName)]
        public long ValueSignaling
        {
            set
            {
                if (IsOnHtmlPanel)
                {
                    this.SetPackedHtmlValueSignalingProperty(_valuePropertyName, _valueTypeDescriptor, (IntPtr)value);
                    return;
                }

                var exe = (IDotNetExecutionSupport)Owner.ExecutableFunction;
                var data = exe.UnflattenToManagedData(_valueTypeDescriptor, new IntPtr(value)) as IList;
                // The only difference from Value is that events are not disabled around the
                // assignment.
                ForceInvokeSetter(() =>
                {
                    ((DataGrid)View).ItemsSource = data;
                }, false, true, nameof(ValueSignaling));

            }
        }
    }

    /// <summary>
    /// This proxy finds a proxy for a DataGrid control reference.  When an <see cref="IPanelExecutable" />
    /// provides such a control reference, the control pulls a DataGrid named "LVDataGrid" to ask for the DataGrid
    /// proxy.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class DataGridProxyFactory : ControlReferenceProxyFactory<DataGridProxy>
    {
        /// <summary>
        /// Specifies that this proxy handles the DataGrid control.
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.LVDataGrid";

        /// <summary>
        /// This exists for binary compatibility with older code.
        /// </summary>
        public static DataGridProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            return (DataGridProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// This exists for binary compatibility with older code.
        /// </summary>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
