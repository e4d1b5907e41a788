/*
 * Persists a CaseDiagram's pattern property as a string. Generate writes the value out directly.
 * TryParse hands back the property's default and defers the real work to a post-parse fixup that
 * runs after the data type serializer's fixup. That fixup normalizes the read text on the owning
 * CaseDiagram.
 */
using System;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Handles persistence of the pattern property on <see cref="T:NationalInstruments.VI.SourceModel.CaseDiagram" />
	/// </summary>
	public class CaseDiagramPatternSerializer : BaseVIPropertySerializer
	{
		/// <summary>
		/// The name of the post parse fixup that normalizes a pattern.
		/// </summary>
		public static readonly string CaseDiagramPatternSerializerPostParseFixupName = "FixupCaseDiagramPattern";
		private static void FixupCaseDiagramPattern(Element owner, string pattern)
		{
			CaseDiagram caseDiagram = owner as CaseDiagram;
			if (caseDiagram != null)
			{
				// The flag is raised only for the duration of SetAndNormalizePattern, so that call
				// can tell it is running during loading.
				caseDiagram.InPostParseFixup = true;
				caseDiagram.SetAndNormalizePattern(pattern);
				caseDiagram.InPostParseFixup = false;
				return;
			}
			// Any owner that is not a CaseDiagram is rejected with an exception.
			throw new InvalidOperationException("FixupDiagramPattern expects owner to be a CaseDiagram.");
		}
		/// <inheritdoc cref="T:NationalInstruments.DynamicProperties.IPropertySerializer" />
		public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
		{
			string text = value as string;
			if (value != null)
			{
				generator.WriteValue(text);
			}
		}
		/// <inheritdoc cref="T:NationalInstruments.DynamicProperties.IPropertySerializer" />
		public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
		{
			// The parse result is only the default value; the read pattern is applied later by the
			// fixup.
			value = symbol.GetDefaultValue(parser.Owner);
			string pattern = parser.PropertyValue;
			// Orders this fixup after the data type serializer's fixup.
			parser.Parser.AddPostParseFixupOrder(DataTypeSerializer.DataTypeSerializerPostParseFixupName, CaseDiagramPatternSerializerPostParseFixupName);
			// The raw text is captured in the closure and applied to whichever element the fixup
			// receives.
			parser.RegisterPostParseFixup(delegate (Element element, IElementServices services)
			{
				FixupCaseDiagramPattern(element, pattern);
			}, CaseDiagramPatternSerializerPostParseFixupName);
			// Always reports success here, before the pattern has been normalized.
			return true;
		}
	}
}
