using System;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    // Plain marker attributes that the stream nodes carry (StreamBaseNode, StreamConfigureNode, StreamCreateLinkedReaderNode).
    // No part of the tree declares or reads them; they hold only the values the nodes give.

    /// <summary>
    /// Marks a DFIR node class as persisted with the DFIR graph.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    internal sealed class DfirPersistentAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a DFIR node class as safe to keep in an exported syntax tree.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    internal sealed class DfirSafeForExportedAstNodeAttribute : Attribute
    {
    }

    /// <summary>
    /// Names the type that holds a node's platform implementation.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    internal sealed class PlatformImplementationAttribute : Attribute
    {
        public PlatformImplementationAttribute(Type implementationType)
        {
            ImplementationType = implementationType;
        }

        public Type ImplementationType { get; }
    }

    /// <summary>
    /// Names the element whose C# platform implementation a class is, and its order among several.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
    internal sealed class PlatformImplementationForCSharpAttribute : Attribute
    {
        public Type ElementType { get; set; }

        public int Order { get; set; }
    }
}
