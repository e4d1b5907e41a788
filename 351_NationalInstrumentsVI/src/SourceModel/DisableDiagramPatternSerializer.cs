using System;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Property serializer for the DisableDiagram's Pattern property.
	/// </summary>
	public class DisableDiagramPatternSerializer : BaseVIPropertySerializer
	{
		/// <summary>The post parse fixup method name.</summary>
		public static readonly string DisableDiagramPatternSerializerPostParseFixupName = "FixupDisableDiagramPattern";
		private const string EnabledString = "Enabled";
		private const string DisabledString = "Disabled";

		//Fix up the Pattern value since the DisableDiagramCondition's pattern is
		//assigned earlier than the DisableDiagram
		private static void FixupDisableDiagramPattern(Element owner, string pattern)
		{
			// The fixup is registered against the element that owns the Pattern property, so any
			// other owner means the registration was misrouted, and it fails loudly rather than
			// dropping the pattern.
			if (owner is DisableDiagram disableDiagram)
			{
				// The flag is raised around the call so that the structure's AdvancedMode getter
				// and IsAdvanceModeChanged skip computing the mode while a diagram's conditions
				// are only partly restored.
				disableDiagram.InPostParseFixup = true;
				disableDiagram.SetAndNormalizePattern(pattern);
				// The flag is cleared on the success path only; if SetAndNormalizePattern throws,
				// the diagram stays flagged and the mode is never computed for its structure.
				disableDiagram.InPostParseFixup = false;
				return;
			}

			throw new InvalidOperationException("FixupDisableDiagramPattern expects owner to be a DisableDiagram.");
		}

		/// <summary>
		/// Generates the serialized value for the DisableDiagram's Pattern property.
		/// </summary>
		/// <param name="symbol">The current symbol being generated.</param>
		/// <param name="generator">The IPropertyGenerator used for generating the value.</param>
		/// <param name="value">The value to generate.</param>
		public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
		{
			// A non-string value writes nothing, so the property is left out of the XML.
			if (value is string v)
			{
				// DisableStructure only generate XML string for "Disabled"/"Enabled" for MySelf/Default value
				if (v.Equals(DisabledString))
                {
					v = DisabledString;
                }
				else if(v.Equals(EnabledString))
                {
					v = EnabledString;
                }
				// Every string is written as it stands; the two branches above only handle the two
				// simple-mode literals.
				generator.WriteValue(v);
			}
		}

		/// <summary>
		/// Parses a DisableDiagram Pattern value.
		/// </summary>
		/// <param name="symbol">The current symbol being parsed.</param>
		/// <param name="parser">The IPropertyParser used for parsing the value.</param>
		/// <param name="value">The value that was parsed.</param>
		/// <returns>True if the value was successfully parsed.</returns>
		public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
		{
			// The default is returned right away; the real pattern is applied later by the
			// post-parse fixup, not through this out value.
			value = symbol.GetDefaultValue(parser.Owner);
			// Because of the side-effect bug, cannot only store the state of MySelf/Default boolean 
			// Keep both Enabled/Disabled and MySelf/Default state
			var disableDiagramPattern = parser.PropertyValue;
			// Only a real file open is considered; for other parse reasons the raw text is passed
			// on untouched.
			if (parser.ParseReason == ParseReason.Open && !string.IsNullOrEmpty(disableDiagramPattern))
            {
				if (disableDiagramPattern.Equals(DisabledString))
				{
					disableDiagramPattern = DisabledString;
				}
				else if (disableDiagramPattern.Equals(EnabledString))
				{
					disableDiagramPattern = EnabledString;
				}
			}

			// Register a post parse fixup to set the Pattern of DisableDiagram accordingly
			// to the value of DisableCondition's ConditionText property.
			// The reason to doing so is that it depends on whether a structure is custom
			// condition and the parsed order of DisableDiagram and DisableDiagramCondition
			parser.RegisterPostParseFixup((element, services) => FixupDisableDiagramPattern(element, disableDiagramPattern), DisableDiagramPatternSerializerPostParseFixupName);
			// Parsing always reports success because validation is deferred to the fixup, which
			// throws on a wrong owner.
			return true;
		}
	}
}
