using System;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// Determines information about the object being created for the XamlElement.
    /// </summary>
    public sealed class XamlElementTypeInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="XamlElementTypeInfo"/> class.
        /// </summary>
        /// <param name="elementType">The <see cref="Type"/> that represents the
        /// <see cref="UIElement"/> being created.</param>
        /// <param name="elementName">The fully qualified name of the UIElement.</param>
        /// <param name="elementNamespace">The namespace where UIElement is defined.</param>
        internal XamlElementTypeInfo(Type elementType, string elementName, string elementNamespace)
        {
            // The constructor is internal, so only this assembly creates type info, and every
            // setter is private. ElementType may be null, as the static resource element passes
            // none.
            ElementType = elementType;
            ElementName = elementName;
            ElementNamespace = elementNamespace;
        }

        /// <summary>
        /// Gets the element type.
        /// </summary>
        public Type ElementType { get; private set; }

        /// <summary>
        /// Gets the element name.
        /// </summary>
        public string ElementName { get; private set; }

        /// <summary>
        /// Gets the element namespace.
        /// </summary>
        public string ElementNamespace { get; private set; }
    }
}
