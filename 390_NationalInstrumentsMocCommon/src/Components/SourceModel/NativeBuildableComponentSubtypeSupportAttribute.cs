using System;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    // Written new (declared in no part): the mark 295's shared-library and .NET interface document types carry, that
    // their documents can be built into a native component. It holds no data; nothing in the tree reads it yet.

    /// <summary>
    /// Marks a document type whose documents can be built into a native component.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class NativeBuildableComponentSubtypeSupportAttribute : Attribute
    {
    }
}
