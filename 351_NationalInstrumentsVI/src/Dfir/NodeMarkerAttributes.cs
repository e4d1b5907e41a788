using System;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Marks a node that may be compiled for targets of any platform.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class AllowCrossPlatformAttribute : Attribute
    {
    }

    /// <summary>
    /// Gives a node the name users see for it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class NIUserVisibleAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NIUserVisibleAttribute"/> class.
        /// </summary>
        /// <param name="name">The name users see.</param>
        public NIUserVisibleAttribute(string name)
        {
            Name = name;
        }

        /// <summary>Gets the name users see.</summary>
        public string Name { get; }
    }

    /// <summary>
    /// Names the overload group a node belongs to and the node type that stands for the group.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class IOverloadGroupPropertiesAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IOverloadGroupPropertiesAttribute"/> class.
        /// </summary>
        /// <param name="overloadGroup">The overload group's name.</param>
        /// <param name="nodeType">The node type.</param>
        public IOverloadGroupPropertiesAttribute(string overloadGroup, Type nodeType)
        {
            OverloadGroup = overloadGroup;
            NodeType = nodeType;
        }

        /// <summary>Gets the overload group's name.</summary>
        public string OverloadGroup { get; }

        /// <summary>Gets the node type.</summary>
        public Type NodeType { get; }
    }

    /// <summary>
    /// Marks a node factory whose nodes are never inlined into their callers.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class NonInlinableAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a node factory whose nodes are not bound as overloads.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class NonBindableAttribute : Attribute
    {
    }
}
