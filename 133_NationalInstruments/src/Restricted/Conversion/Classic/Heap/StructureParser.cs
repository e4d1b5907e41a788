using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using JetBrains.Annotations;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// Parser for the Colors in a Scale
    /// </summary>
    [Export("ColorPair", typeof(ISpecialParser))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ClassicSource("//labview/branches/2013/dev/source/heapobjs/Scale.cpp#2554", Symbol = "WriteColorPair")]
    internal class ColorPairSpecialParser : SpecificObjectParser<ColorPair>
    {
        [ClassicSource("//labview/branches/2013/dev/source/panel/heapsaveload.h#236")]
        private enum ColorPairTags
        {
            /// <summary>
            /// These values are the tag numbers read from the stored data; changing them breaks
            /// reading.
            /// </summary>
            ColorPairVal = 0,
            ColorPairColor = 1,
        }

        public override object Parse(object data, ITagParser tagParser)
        {
            // A colour scale is stored as an array of pairs, each pair read by the base object
            // parser.
            return HeapParser.ParseArray(() => { return (ColorPair)base.Parse(data, tagParser); }, tagParser, SystemTags);
        }

        protected override void HandleTagCore(ITagParser parser, ColorPair value)
        {
            // Tags outside the listed values are left unchanged here.
            switch ((ColorPairTags)parser.Name)
            {
                case ColorPairTags.ColorPairVal:
                    value.MarkerValue = parser.GetDouble();
                    break;
                case ColorPairTags.ColorPairColor:
                    value.MarkerColor = parser.GetColor();
                    break;
            }
        }

        protected override IEnumerable<int> HandledTags
        {
            get
            {
                yield return (Int32)ColorPairTags.ColorPairVal;
                yield return (Int32)ColorPairTags.ColorPairColor;
                // The end tag is claimed as handled so the pair's reading loop stops cleanly.
                yield return (Int32)TagName.End;
            }
        }
    }

    /// <summary>
    /// A parser for arrays of a particular type.
    /// </summary>
    /// <typeparam name="T">The underlying type of the array.</typeparam>
    internal abstract class CommonArraySpecialParser<T> : CommonSpecialParser
    {
        [NotNull]
        protected abstract HeapParser.ParseFunction<T> GetParseFunction(LabVIEW.Conversion.Classic.Core.ITagParser tagParser);

        [NotNull]
        protected T[] ParsedData { get; set; }

        /// <summary>
        /// Parses an array of a particular type from heap data.
        /// </summary>
        /// <param name="data">The object to initialize the TypedDataParserService with. </param>
        /// <param name="tagParser">A <see cref="LabVIEW.Conversion.Classic.Core.ITagParser"/> object.</param>
        /// <returns></returns>
        [ClassicSource("//labview/branches/Orion/dev/source/panel/loaddata.cpp#72", Symbol = "ReadItemOfTypeCore")]
        public override object Parse(object data, LabVIEW.Conversion.Classic.Core.ITagParser tagParser)
        {
            return HeapParser.ParseArray(GetParseFunction(tagParser), tagParser, SystemTags);
        }
    }

    /// <summary>
    /// A parser for array of a particular type.
    /// </summary>
    /// <typeparam name="T">The underlying type of the array.</typeparam>
    internal abstract class CommonMultiDimensionArraySpecialParser<T> : CommonArraySpecialParser<T>
    {
        /// <summary>
        /// The tags of a multi-dimension array's dimensions and items; their numbers are not in the tree (the next free
        /// values).
        /// </summary>
        private static class ArrayTags
        {
            public const int Array_Dims = 0;
            public const int Array_Item = 1;
        }

        /// <summary>
        /// Dimension and item tags may come in either order; other tags are logged and skipped.
        /// </summary>
        private void FoundOneTag(ITagParser tagParser, ref object value)
        {
            switch ((int)tagParser.Name)
            {
                case ArrayTags.Array_Dims:
                    Dimensions = HeapParser.ParseArray<int>(tagParser.GetInt32, tagParser, SystemTags);
                    break;
                case ArrayTags.Array_Item:
                    ParsedData = HeapParser.ParseArray<T>(GetParseFunction(tagParser), tagParser, SystemTags);
                    break;
                default:
                    ConversionLogHelpers.WriteConversionParsingError(Host.GetSharedExportedValue<ConversionLogManager>().Log,
                        string.Format(CultureInfo.InvariantCulture, "Unexpected tag in CommonArraySpecialParser: {0}.", tagParser.Name));
                    break;
            }
        }

        /// <summary>
        /// Parses an array of a particular type from heap data.
        /// </summary>
        /// <param name="data">The object to initialize the TypedDataParserService with. </param>
        /// <param name="tagParser">A <see cref="LabVIEW.Conversion.Classic.Core.ITagParser"/> object.</param>
        /// <returns></returns>
        [ClassicSource("//labview/branches/Orion/dev/source/panel/loaddata.cpp#72", Symbol = "ReadItemOfTypeCore")]
        public override object Parse(object data, LabVIEW.Conversion.Classic.Core.ITagParser tagParser)
        {
            // The value passed by reference is never used; results come back through ParsedData
            // and Dimensions.
            object unused = null;
            ParsedData = null;
            Dimensions = null;
            ParseAllTagsUntilEndRecursive(tagParser, FoundOneTag, null, null, true, ref unused);
            // Items are returned flat; the shape is kept only in Dimensions, and ParsedData stays
            // null if no item tag was seen.
            return ParsedData;
        }

        protected int[] Dimensions { get; private set; }
    }
}
