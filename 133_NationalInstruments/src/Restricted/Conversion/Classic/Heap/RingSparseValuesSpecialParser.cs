/*
 * Maps a ring control's numeric type to a reader for the array special parser it derives from.
 * Parse stores the incoming ring in a field and then delegates to the base Parse. GetParseFunction
 * reads that field to pick the reader. Each reader comes from a small helper that holds the tag
 * parser and error log and returns every value boxed as object. Any numeric type it does not
 * recognise is logged as an error, and no reader is returned for it.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
	/// <summary>
	/// This parser handles the parsing of dense and sparse arrays of any numeric type.
	/// </summary>
	[Export("RingSparseValuesSpecialParser", typeof(ISpecialParser))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	internal class RingSparseValuesSpecialParser : CommonArraySpecialParser<object>
	{
	    /// <summary>
	    /// Holds the ring from the most recent Parse call; GetParseFunction reads its Type and VI,
	    /// so it must be set before a reader is chosen.
	    /// </summary>
	    private StdRing _ring;

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "This method has no control flow branches - it's just if/then/else statments.")]
		protected override HeapParser.ParseFunction<object> GetParseFunction(ITagParser tagParser)
		{
			// The helper binds the tag parser and log, so each returned method group takes no
			// arguments and fits the ParseFunction<object> delegate.
			var helper = new GetAsObject() { TagParser = tagParser, ErrorMessageLog = ErrorLog };

			// Signed and unsigned types of one width share the signed reader; for example, a UInt8
			// ring is read through GetSByte, so its boxed value is an sbyte.
			if ((_ring.Type as Int8Type) != null || (_ring.Type as UInt8Type) != null)
			{
				return helper.GetInt8;
			}

			if ((_ring.Type as Int16Type) != null || (_ring.Type as UInt16Type) != null)
			{
				return helper.GetInt16;
			}

			if ((_ring.Type as Int32Type) != null || (_ring.Type as UInt32Type) != null)
			{
				return helper.GetInt32;
			}

			if ((_ring.Type as Int64Type) != null || (_ring.Type as UInt64Type) != null)
			{
				return helper.GetInt64;
			}

			if ((_ring.Type as DoubleType) != null)
			{
				return helper.GetDouble;
			}

			if ((_ring.Type as SingleType) != null)
			{
				return helper.GetSingle;
			}

			if ((_ring.Type as ExtendedType) != null)
			{
				return helper.GetExtended;
			}

			// Any other type, such as a complex or non-numeric one, logs an error naming the type
			// and the ring's VI path and returns null instead of throwing.
			ConversionLogHelpers.WriteConversionParsingError(
				Host.GetSharedExportedValue<ConversionLogManager>().Log,
				string.Format(
					CultureInfo.InvariantCulture,
					"Unsupported type in sparse ring type: {0}.",
					_ring.Type),
				_ring.VI.Path);
			return null;
		}

		/// <summary>
		/// Converts parsed values into an existing array.
		/// </summary>
		/// <param name="data">The existing array.</param>
		/// <param name="tagParser">The parser.</param>
		/// <returns>The passed in existing array.</returns>
		[ClassicSource("//labview/branches/Orion/dev/source/panel/loaddata.cpp#72", Symbol = "ReadItemOfTypeCore")]
		public override object Parse(object data, ITagParser tagParser)
		{
            // The cast throws InvalidCastException when data is not a StdRing, and the assignment
            // must come before base.Parse.
            _ring = (StdRing)data;
		    return base.Parse(data, tagParser);
		}

	    /// <summary>
	    /// Every method boxes its read into object, so one delegate type covers all of the numeric
	    /// widths.
	    /// </summary>
	    private class GetAsObject
	    {
	        public ITagParser TagParser { get; set; }

            // We need to pass along the error log from when the special parser is invoked
	        public NationalInstruments.Conversion.Classic.Reporting.IMessageLog ErrorMessageLog { get; set; }

            public object GetInt8()
            {
                return TagParser.GetSByte();
            }

            public object GetInt16()
            {
                return TagParser.GetInt16();
            }

            public object GetInt32()
            {
                return TagParser.GetInt32();
            }

            public object GetInt64()
            {
                return TagParser.GetInt64();
            }

            public object GetDouble()
            {
                return TagParser.GetDouble();
            }

            public object GetSingle()
            {
                return TagParser.GetSingle();
            }

            public object GetExtended()
            {
                // The extended read needs the message log, which is why the helper carries
                // ErrorMessageLog.
                return TagParser.GetExtended(ErrorMessageLog);
            }
	    }
	}
}
