using System;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Class for serializing the catalog item name property.  Used on the catalog tree element.
	/// </summary>
	public sealed class CatalogItemNameSerializer : BaseSystemModelPropertySerializer
	{
		/// <summary>
		/// Singleton instance.
		/// </summary>
		private static readonly IElementPropertySerializer _instance = new CatalogItemNameSerializer();

		/// <summary>
		/// Initializes a new instance of the <see cref="CatalogItemNameSerializer"/> class.
		/// </summary>
		private CatalogItemNameSerializer()
		{
		}

		/// <summary>
		/// Gets the singleton instance of the <see cref="CatalogItemNameSerializer"/>.
		/// </summary>
		public static IElementPropertySerializer Instance { get { return _instance; } }

		/// <summary>
		/// Writes the catalog item name serialization.
		/// </summary>
		/// <param name="symbol">The <see cref="Serializable"/> <see cref="PropertySymbol"/>.</param>
		/// <param name="generator">The <see cref="IElementPropertyGenerator"/>.</param>
		/// <param name="value">The value of the <see cref="PropertySymbol"/>.</param>
		public override void Generate(DynamicProperties.SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
		{
			// The value is written with ToString, so an XName is stored in its expanded form, with
			// any namespace in braces ahead of the local name, which is what XName.Get reads back
			// in TryParse.
			generator.WriteValue(value.ToString());
		}

		/// <summary>
		/// Try to parse a cataog item name xml element.
		/// </summary>
		/// <param name="symbol">The <see cref="Serializable"/> <see cref="PropertySymbol"/>.</param>
		/// <param name="parser">The <see cref="IElementPropertyParser"/>.</param>
		/// <param name="value">The parsed value of the property.</param>
		/// <returns><see langword="true"/> if successful, <see langword="false"/> if unrecognized content was encountered.</returns>
		public override bool TryParse(DynamicProperties.SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
		{
			// A malformed name makes XName.Get throw XmlException; the property then falls back to
			// its default value and the parse reports false instead of failing the load.
			try
			{
				value = XName.Get(parser.PropertyValue);
				return true;
			}
			catch (XmlException)
			{
				value = symbol.GetDefaultValue(parser.Owner);
			}

			return false;
		}

		/// <summary>
		/// Tries the and deep copy the catalog item name.
		/// </summary>
		/// <param name="symbol">The <see cref="Serializable"/> <see cref="PropertySymbol"/>.</param>
		/// <param name="owner">The owner <see cref="Element"/>.</param>
		/// <param name="copiedValue">Will receive a deep clone of the property if Serializable or Loggable.</param>
		/// <returns>True if deep copied; otherwise false.</returns>
		public override bool TryDeepCopy(DynamicProperties.SerializablePropertySymbol symbol, Element owner, out object copiedValue)
		{
			// The stored value is handed over as is, so the copy and the original share the same
			// XName instance.
			copiedValue = owner.GetPropertyValue(symbol);
			return true;
		}
	}
}
