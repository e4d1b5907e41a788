using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace NationalInstruments.DynamicProperties
{
  /// <summary>
  /// Designates a class used by the parser to look up and construct an IParsable from an Xml element.
  /// </summary>
  public interface IXmlParsableCreator
  {
    /// <summary>
    /// Tries to create an IParsable from an Xml element.
    /// </summary>
    /// <param name="xmlElementName">The name of the xml element to parse.</param>
    /// <param name="parser">A parser used to keep track of references and fixups. This can be null.</param>
    /// <param name="xmlReader">An Xml reader that allows us to read the Xml input string that represents the parsable.</param>
    /// <param name="creationReason">The reason the element is being created. This can be useful for delegating parsing responsibility to the factory when lazy parsing is being used.</param>
    /// <param name="versionInfo">The version that was stored in the Xml for this element.</param>
    /// <param name="parsedOwner">The already parsed owner of this element, or null if this is a top-level element. This can be useful when implementing the no-owner model rule.</param>
    /// <param name="element">The element that was created.</param>
    /// <param name="parseElement">If set to true, the parser should parse the element using the Xml reader. Otherwise, the element is responsible for parsing itself.</param>
    /// <returns>
    ///   <c>false</c> if the factory cannot create an element, or chooses not to for any reason; otherwise <c>true</c>.
    /// </returns>
    bool TryCreateElementFromXml(XName xmlElementName, IParserRegisterFixupCore parser, XmlReader xmlReader, ParsableCreationReason creationReason, IXmlParsableVersionInformation versionInfo, IParsable parsedOwner, out IParsable element, out bool parseElement);

    /// <summary>
    /// Determines whether an instance of a factory can create an element with a particular name.
    /// </summary>
    /// <param name="xmlElementName">The element name.</param>
    /// <returns>
    ///   <c>true</c> if it can create an element with the specified element name; otherwise, <c>false</c>.
    /// </returns>
    bool CanCreateElementFromXml(XName xmlElementName);
  }

  /// <summary>
  /// Provides information about the version of an element, class, or type during Xml parsing.
  /// This provides an abstraction to support security by version.
  /// </summary>
  public interface IXmlParsableVersionInformation
  {
    /// <summary>
    /// Gets a value indicating whether all persisted versions match the currently compiled versions.
    /// This can be used as a shortcut to skip version checking logic.
    /// </summary>
    /// <value>
    /// <c>true</c> if all persisted versions match the currently compiled versions; otherwise, <c>false</c>.
    /// </value>
    bool AllPersistedVersionsMatchCurrent { get; }

    /// <summary>
    /// Determines whether the currently compiled version matches the version of the type that created the parsable with the specified element name.
    /// <remarks>
    /// For potenial compatibility implications, review the remarks for <see cref="FXM::System.Version"/>.
    /// </remarks>
    /// </summary>
    /// <param name="xmlElementName">The element name.</param>
    /// <returns>
    ///   <c>true</c> if the currently compiled version matches the version of the type that created the parsable with the specified element name; otherwise, <c>false</c>.
    /// </returns>
    bool DoesPersistedVersionMatchCurrent(XName xmlElementName);

    /// <summary>
    /// Gets the persisted version of the type that created the parsable with the specified element name.
    /// </summary>
    /// <remarks>
    /// For potenial compatibility implications, review the remarks for <see cref="FXM::System.Version" />.
    /// </remarks>
    /// <param name="xmlElementName">The element name.</param>
    Version GetPersistedVersion(XName xmlElementName);

    /// <summary>
    /// Gets the currently compiled version of the parser for the specified element name.
    /// </summary>
    /// <remarks>
    /// For potenial compatibility implications, review the remarks for <see cref="FXM::System.Version" />.
    /// </remarks>
    /// <param name="xmlElementName">The element name.</param>
    Version GetCurrentVersion(XName xmlElementName);

    /// <summary>
    /// Gets the currently compiled version of the application.
    /// </summary>
    Version ApplicationVersion { get; }

    /// <summary>
    /// Gets the name of the application.
    /// </summary>
    /// <value>
    /// The name of the application.
    /// </value>
    string ApplicationName { get; }
  }
}
