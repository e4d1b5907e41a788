using System;
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Exports an <see cref="IControlReferenceProxyFactory"/> to the Composition Engine.
    /// </summary>
    /// <remarks>
    /// This attribute exports an <see cref="IControlReferenceProxyFactory"/> to the Composition Engine
    /// with the 'ControlType' metadata argument set to the name of the type that is being exported.
    /// </remarks>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [StableApi] // Must remain a public attribute for user plugins
    public sealed class ExportControlReferenceProxyFactoryAttribute : ExportAttribute
    {
        /// <summary>Instantiates a new instance of the <see cref="ExportControlReferenceProxyFactoryAttribute"/> class.</summary> 
        /// <param name="controlProxyKind"><see cref="IControlReferenceProxyFactory.ControlProxyKind"/>.</param>
        public ExportControlReferenceProxyFactoryAttribute(string controlProxyKind)
            : base(typeof(IControlReferenceProxyFactory))
        {
            // This value becomes the ControlType metadata used to match a factory to a control
            // kind. Only one export is allowed per class.
            ControlProxyKind = controlProxyKind;
        }

        /// <summary>Instantiates a new instance for the control type whose full name is the proxy kind.</summary>
        /// <param name="controlType">The type of control the exported proxy wraps.</param>
        public ExportControlReferenceProxyFactoryAttribute(Type controlType)
            : this(controlType.FullName)
        {
        }

        /// <summary>Gets the name of the kind of original MFT control this factory creates controls for.</summary> 
        public string ControlProxyKind { get; private set; }
    }
}
