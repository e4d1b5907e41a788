using System;

namespace NationalInstruments.Dfir
{
    // Written new: the mark of a plug-in DFIR primitive with the name of its definition and of its primitive type, as
    // the VI model's primitives carry it; nothing in the tree reads it.

    /// <summary>
    /// Names the definition a plug-in primitive node implements.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class PluginPrimitiveDefinitionAttribute : Attribute
    {
        /// <summary>Initializes a new instance of the <see cref="PluginPrimitiveDefinitionAttribute"/> class.</summary>
        /// <param name="name">The name of the definition.</param>
        public PluginPrimitiveDefinitionAttribute(string name)
        {
            Name = name;
        }

        /// <summary>Gets the name of the definition.</summary>
        public string Name { get; }

        /// <summary>Gets or sets the name of the primitive's type.</summary>
        public string PrimitiveTypeName { get; set; }
    }
}
