using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows.Media;
using System.Xml;
using NationalInstruments.Controls;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Denotes a class which can define an icon stream.
    /// </summary>
    public interface IPropertyEditorIconLoader
    {
        /// <summary>
        /// Opens and returns the icon stream.
        /// </summary>
        /// <returns>An open stream on success, null on failure.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        Stream GetPropertyEditorIconStream();
    }

    /// <summary>
    /// Stores named icon brushes.
    /// </summary>
    public interface IPropertyEditorIconRegistry
    {
        /// <summary>
        /// Gets the default image resource.
        /// </summary>
        ImageSource DefaultImage { get; }

        /// <summary>
        /// Gets the Multi-type image resource.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Multi", Justification = "TODO")]
        ImageSource MultiTypeImage { get; }

        /// <summary>
        /// Gets an image registered for the supplied type.
        /// </summary>
        /// <param name="t">
        /// The type for which to retrieve the property editor image. 
        /// </param>
        /// <returns>The image for the given type.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "t", Justification = "TODO")]
        ImageSource GetImageForType(Type t);
    }

    /// <summary>
    /// Provides an interface for obtaining attribute tables based on a type.
    /// </summary>
    public interface IAttributeTableBuilder
    {
        /// <summary>
        /// If this returns true, the method <see cref="BuildTableForType"/> will return a valid non-empty table.
        /// </summary>
        /// <param name="t">The type to examine.</param>
        /// <returns>True if there is metadata to build a table, otherwise false.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "t", Justification = "TODO")]
        bool ContainsAttributesForType(System.Type t);

        /// <summary>
        /// Builds a table of custom attributes for managed type properties. This may return null on failure.
        /// </summary>
        /// <param name="t">The type for which to build a table.</param>
        /// <returns>The attribute table or null.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "t", Justification = "TODO")]
        AttributeTable BuildTableForType(System.Type t);
    }

    /// <summary>
    /// Used by the design-time metadata to provide attribute information.
    /// </summary>
    public interface IAttributeInfo
    {
        /// <summary>
        /// Gets the name of the attribute.
        /// </summary>
        string AttributeName { get; }
    }

    /// <summary>
    /// Provides an interface used to parse attribute metadata from an XmlReader positioned at the start of that attribute's element.
    /// </summary>
    public interface IAttributeReader
    {
        /// <summary>
        /// Instructs the reader to read the attribute under the current position.
        /// </summary>
        /// <param name="reader">The xml reader to use.</param>
        /// <returns>
        /// The instantiated attribute.
        /// </returns>
        Attribute ReadAttribute(XmlReader reader);
    }
}
