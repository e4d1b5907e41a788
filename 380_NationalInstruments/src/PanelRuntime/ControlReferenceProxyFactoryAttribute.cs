using System;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.PanelRuntime
{
/// <summary>
/// Export for <see cref="IControlReferenceProxyFactory"/>.
/// </summary>
[MetadataAttribute]
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
public sealed class ExportControlReferenceProxyFactoryAttribute : ExportAttribute
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ExportControlReferenceProxyFactoryAttribute"/> class.
    /// </summary>
    /// <param name="controlType">the type of control the exported proxy wraps.</param>
    public ExportControlReferenceProxyFactoryAttribute(Type controlType) : base(typeof(IControlReferenceProxyFactory))
    {
        // Both names come from the type; a null controlType throws here.
        ControlType = controlType.FullName;
        QualifiedName = controlType.AssemblyQualifiedName;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ExportControlReferenceProxyFactoryAttribute"/> class.
    /// </summary>
    /// <param name="controlType">the type of control the exported proxy wraps.</param>
    /// <param name="uniqueId">a unique identifier to distinguish proxies of the same control type</param>
    public ExportControlReferenceProxyFactoryAttribute(Type controlType, string uniqueId) : this(controlType)
    {
        // Lets several factories be exported for one control type, told apart by this ID.
        UniqueIdentifier = uniqueId;
    }

    /// <summary>
    /// Export metadata. The type fullname of the control this exports.
    /// </summary>
    public string ControlType { get; private set; }

    /// <summary>
    /// Export metadata. The type qualified name of the control this exports.
    /// </summary>
    public string QualifiedName { get; private set; }

    /// <summary>
    /// Gets the unique identifier.
    /// </summary>
    public string UniqueIdentifier { get; private set; }
}

/// <summary>
/// Base Class for ControlReferenceProxyFactory.
/// </summary>
public abstract class ControlReferenceProxyFactoryBase
{
    /// <summary>
    /// The ICompositionhost to import and export parts.  This must be set by an external party.
    /// </summary>
    [Import]
    public ICompositionHost Host { get; set; }
}
}
