namespace NationalInstruments.VI.SourceModel
{
	#region Using Directives

	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Persistence;
	using NationalInstruments.VI.SourceModel;
	using NationalInstruments.DynamicProperties;
	using NationalInstruments.MocCommon.SourceModel;

	#endregion Using Directives

	/// <summary>
	/// Property serializer for the 'DefaultIfUnwired' for StackedStructureTunnel.
	/// </summary>
	public class DefaultIfUnwiredSerializer : BaseVIPropertySerializer
	{
		/// <summary>
		/// This runs after parsing finishes, once the owning element exists; the flag is set on the
		/// tunnel instead of being returned as the parsed value.
		/// </summary>
		private static void FixupDefaultIfUnwired(Element owner, bool defaultIfUnwired)
		{
			var chainTunnel = owner as StackedStructureTunnel;
			if (chainTunnel != null)
			{
				chainTunnel.DefaultIfUnwired = defaultIfUnwired;
			}
			else
			{
				// The setting only has meaning on a stacked structure tunnel, so any other owner
				// fails loudly.
				throw new System.InvalidOperationException("FixupDefaultIfUnwired expects owner to be a StackedStructureTunnel.");
			}
		}

		/// <summary>
		/// Generates the property.
		/// </summary>
		/// <param name="symbol">The symbol.</param>
		/// <param name="generator">The generator.</param>
		/// <param name="value">The value to generate.</param>
		public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator,
			object value)
		{
			PropertySerializers.BooleanSerializer.Generate(symbol, generator, value);
		}

		/// <summary>
		/// Parses the specified symbol.
		/// </summary>
		/// <param name="symbol">The symbol.</param>
		/// <param name="parser">The parser.</param>
		/// <param name="value">The parsed value.</param>
		/// <returns></returns>
		public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
		{
			if (PropertySerializers.BooleanSerializer.TryParse(symbol, parser, out value))
			{
				// The parsed value is copied into a local so that the fixup closure holds the
				// bool, not the out parameter.
				bool defaultIfUnwired = (bool)value;
				parser.RegisterPostParseFixup(
					(element, services) => FixupDefaultIfUnwired(element, defaultIfUnwired));
				return true;
			}

			return false;
		}
	}
}
