using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.DynamicProperties
{
  /// <summary>
  /// Interface for the core part of PropertyParser.
  /// </summary>
  public interface IPropertyParserCore
  {
    /// <summary>
    /// Gets the property name for a specific parser.
    /// </summary>
    XName PropertyName { get; }

    /// <summary>
    /// Gets the property value.
    /// </summary>
    string PropertyValue { get; }
  }

  /// <summary>
  /// Abstraction for the PropertyParser constructor
  /// </summary>
  public interface IPropertyParserCoreFactory
  {
    /// <summary>
    /// Creates an instance of PropertyParser.
    /// </summary>
    /// <param name="propertyOwner">Owner of this property.</param>
    /// <param name="algorithm">The universal parsing algorithm that will be used.</param>
    /// <param name="symbols">The property symbol to be parsed.</param>
    /// <returns>An instance of IPropertyParserCore.</returns>
    IPropertyParserCore CreatePropertyParser(IParsable propertyOwner, UniversalParsingAlgorithm algorithm, IEnumerable<PropertySymbol> symbols);
  }
}
