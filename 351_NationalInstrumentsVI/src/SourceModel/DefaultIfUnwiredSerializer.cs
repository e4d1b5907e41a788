/*
 * Reads and writes a boolean tunnel property through the standard boolean serializer. Applying the
 * value after parsing is deferred: a post-parse fixup sets DefaultIfUnwired on the owning element
 * once that element exists. The fixup requires the owner to be a StackedStructureTunnel.
 */
using System;
using NationalInstruments.Compiler;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Serializes the default if unwired property.
	/// </summary>
	public class DefaultIfUnwiredSerializer : BaseVIPropertySerializer
	{
		/// <summary>
		/// Runs from the post-parse fixup. Any owner that is not a StackedStructureTunnel throws
		/// InvalidOperationException, so this serializer belongs only on tunnel properties.
		/// </summary>
		private static void FixupDefaultIfUnwired(Element owner, bool defaultIfUnwired)
		{
			var tunnel = owner as StackedStructureTunnel;
			if (tunnel == null)
			{
				throw (new InvalidOperationException("FixupDefaultIfUnwired expects owner to be a StackedStructureTunnel."));
			}
			tunnel.DefaultIfUnwired = defaultIfUnwired;
		}
		#region IPropertySerializer Implementation

		/// <inheritdoc/>
		public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
		{
			// Generation adds nothing beyond the boolean form, so the stored value looks like any
			// other boolean property.
			PropertySerializers.BooleanSerializer.Generate(symbol, generator, value);
		}

		/// <inheritdoc/>
		public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
		{
			if (PropertySerializers.BooleanSerializer.TryParse(symbol, parser, out value))
			{
				var defaultIfUnwired = (bool) value;
				// The parsed bool is copied into a local that the lambda captures. The fixup runs
				// later with the parsed element.
				parser.RegisterPostParseFixup((element, services) => FixupDefaultIfUnwired(element, defaultIfUnwired));
				return true;
			}
			// When the boolean cannot be parsed, no fixup is registered and the property is
			// reported as not parsed.
			return false;
		}

		#endregion
	}
}
