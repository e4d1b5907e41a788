using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.PanelRuntime;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Controls.Primitives;
using Type = System.Type;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// The proxy class that represents a digital graph.
    /// </summary>
    [HasLocalizableResources("DigitalGraphProxy")]

    [HiddenInClassHierarchy]
    public class DigitalGraphProxy : DigitalGraphBaseProxy
    {
        /// <summary>
        /// Sets the data source of the digital graph, which may be digital or logic.
        /// </summary>
        [GetTypeForDynamicPropertySymbol("DataSource")]
        public object ValueSignaling
        {
            // Write-only: this setter has no getter, so native code can push data but reads go
            // through Value.
            set
            {
                ThrowUnsupportedIfOnHtml();
                // The incoming object is converted before entering the setter delegate, so the
                // conversion runs on the calling thread rather than inside the invoked setter.
                var data = GetDataSource(value);
                // Unlike Value, the assignment is not wrapped in DisableValueChangedEvents, so
                // value-changed events fire for this write.
                ForceInvokeSetter(() => View.DataSource = data, false, true, nameof(ValueSignaling));
            }
        }
   
        /// <summary>
        /// Gets the data source of the digital graph.
        /// </summary>
        [GetTypeForDynamicPropertySymbol("DataSource")]
        public object Value
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(GetRuntimeDataFromView);
            }

            set
            {
                ThrowUnsupportedIfOnHtml();
                // The conversion runs before the setter is invoked, so the same converted data is
                // used whether or not events are suppressed.
                object data = GetDataSource(value);
                ForceInvokeSetter(() =>
                    {
                        // Owner may be null; a null in a using statement is allowed and simply
                        // skips the dispose, so the assignment still runs without suppression.
                        using (Owner?.DisableValueChangedEvents())
                        {
                            View.DataSource = data;
                        }
                    },
                    false,
                    true,
                    nameof(Value));
            }
        }
    }

    /// <summary>
    /// A proxy that represents the DigitalGraph control.
    /// </summary>
    [ExportControlReferenceProxyFactory(DigitalGraphProxyFactory.ProxyKind)]
    public class DigitalGraphProxyFactory : ControlReferenceProxyFactory<DigitalGraphProxy>
    {
        /// <summary>
        /// The control proxy kind for this proxy
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.DigitalGraph";

        /// <summary>
        /// A method used to instantiate the DigitalGraph control proxy
        /// </summary>
        /// <param name="modelId">SLE Model Id</param>
        /// <param name="executable">Executable Interface</param>
        public static DigitalGraphProxy FindOrCreateProxy(Int32 modelId, IPanelExecutable executable)
        {
            // The cast throws InvalidCastException if the model id resolves to a control of
            // another proxy kind.
            return (DigitalGraphProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// A method used to reference this DigitalGraph control proxy
        /// </summary>
        /// <param name="modelId">SLE Model Id</param>
        /// <param name="executable">Executable Interface</param>
        public static UInt32 FindOrCreateProxyReference(Int32 modelId, IPanelExecutable executable)
        {
            // The control reference is narrowed to UInt32 with an unchecked cast, so any higher
            // bits are dropped.
            return (UInt32)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
