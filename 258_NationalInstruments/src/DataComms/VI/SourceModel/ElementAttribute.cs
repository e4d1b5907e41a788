using System;

namespace NationalInstruments.DataComms.VI.SourceModel
{
    // A plain marker attribute that the tag create, destroy, export and link nodes carry (another generation's element
    // metadata: container, menu text, help and kind). No part of the tree declares or reads it; it holds only the values
    // the nodes give.

    /// <summary>
    /// Describes a source-model element for the editor's menus and help.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    internal sealed class ElementAttribute : Attribute
    {
        public string ContainerAccessorName { get; set; }

        public string MenuText { get; set; }

        public string MenuTextTemplate { get; set; }

        public string Description { get; set; }

        public string HelpKeyword { get; set; }

        public string HelpLink { get; set; }

        public ElementKinds Kind { get; set; }

        public string XmlNamespace { get; set; }
    }

    /// <summary>
    /// The kind of an element named by <see cref="ElementAttribute"/>.
    /// </summary>
    internal enum ElementKinds
    {
        Function,
    }
}
