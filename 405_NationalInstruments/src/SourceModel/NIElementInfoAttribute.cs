using System;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): the element description that 309's element classes carry. Nothing in the
    // tree reads it yet.

    /// <summary>
    /// Describes an element class: its display name and description keys, and whether it is abstract.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class NIElementInfoAttribute : Attribute
    {
        /// <summary>Gets or sets the key of the element's display name.</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the key of the element's description.</summary>
        public string Description { get; set; }

        /// <summary>Gets or sets whether only subclasses of the element are elements.</summary>
        public bool IsAbstract { get; set; }
    }
}
