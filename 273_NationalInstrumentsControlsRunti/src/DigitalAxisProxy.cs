using System;
using System.Windows.Controls;
using NationalInstruments.PanelRuntime;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Controls.Primitives;
using System.Windows;
using Type = System.Type;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// The proxy class that represents a Digital Axis.
    /// </summary>
    [HasLocalizableResources("DigitalAxisProxy")]
    public class DigitalAxisProxy : ScaleProxy
    {
        internal DigitalAxis View
        {
            // Casts on every access; if the proxied object is not a DigitalAxis this throws
            // InvalidCastException.
            get { return (DigitalAxis)ProxiedObject; }
        }

        /// <summary>
        /// Specifies the name of the Digital Axis.
        /// </summary>
        public string Name
        {
           get 
           {
               ThrowUnsupportedIfOnHtml();
               // The label is read with "as string", so a label that is not a string comes back as
               // null rather than throwing.
               return InvokeGetter(() => View.Label as string); 
           } 
           set 
           {
               ThrowUnsupportedIfOnHtml();
               // Writing stores a plain string into Label, replacing any non-string label content.
               ForceInvokeSetter(() => View.Label = value, nameof(Name));
           }
        }
    }

    /// <summary>
    /// A proxy that represents the DigitalAxis control.
    /// </summary>
    [ExportControlReferenceProxyFactory(DigitalAxisProxyFactory.ProxyKind)]
    public class DigitalAxisProxyFactory : ControlReferenceProxyFactory<DigitalAxisProxy>
    {
        /// <summary>
        /// The control proxy kind for this proxy
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.DigitalAxis";

        /// <summary>
        /// A method used to instantiate the DigitalAxis control proxy
        /// </summary>
        /// <param name="modelId">SLE Model Id</param>
        /// <param name="executable">Executable Interface</param>
        public static DigitalAxisProxy FindOrCreateProxy(Int32 modelId, IPanelExecutable executable)
        {
            return (DigitalAxisProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// A method used to reference this DigitalAxis control proxy
        /// </summary>
        /// <param name="modelId">SLE Model Id</param>
        /// <param name="executable">Executable Interface</param>
        public static UInt32 FindOrCreateProxyReference(Int32 modelId, IPanelExecutable executable)
        {
            return (UInt32)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
