using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
namespace NationalInstruments.Internal
{
    /// <summary>
    /// Maps response values to typed objects by walking the response and the description document
    /// side by side, one parser per type name.
    /// </summary>
    internal static class WebServiceParser
    {
        /// <summary>
        /// Keys are the type names found in the description document; lookup is exact and
        /// case-sensitive, so an unknown name throws in GetParser.
        /// </summary>
        private static Dictionary<string, IParseTerminal> _parseMap;
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static WebServiceParser()
        {
            // Parsers are stateless except ArrayParser's dimension table, so one shared instance
            // per type serves every call and every nesting level.
            _parseMap = new Dictionary<string, IParseTerminal>();
            _parseMap.Add("Cluster", new ClusterParser());
            _parseMap.Add("Array", new ArrayParser());
            _parseMap.Add("DigitalWaveform", new DigitalWaveformParser());
            _parseMap.Add("Waveform", new WaveformParser());
            _parseMap.Add("Time Stamp", new TimeStampParser());
            _parseMap.Add("Boolean", new BooleanParser());
            _parseMap.Add("Byte", new ByteParser());
            _parseMap.Add("Unsigned Byte", new UnsignedByteParser());
            _parseMap.Add("Word", new ShortParser());
            _parseMap.Add("Unsigned Word", new UnsignedShortParser());
            _parseMap.Add("Long", new IntParser());
            _parseMap.Add("Unsigned Long", new UnsignedIntParser());
            _parseMap.Add("Quad", new LongParser());
            _parseMap.Add("Unsigned Quad", new UnsignedLongParser());
            _parseMap.Add("Extended", new ExtendedParser());
            _parseMap.Add("Path", new PathParser());
            _parseMap.Add("String", new StringParser());
            _parseMap.Add("Single", new FloatParser());
            _parseMap.Add("Double", new DoubleParser());
        }
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        public static void Parse(string response, string description, out object[] values)
        {
            /**************************************************************************************************
             * ** RESPONSE **
             * Sample soap response:
             * <Value>
             *     <Cluster>
             *         <Value>
             *             <Path>/</Path>
             *         </Value>
             *         <Value>
             *             <Boolean>12345</Boolean>
             *         </Value>
             *         <Value>
             *             <Array Dimension="2">
             *                 <DimSize>2</DimSize>
             *                 <DimSize>3</DimSize>
             *                 <Value></Value>
             *                 <Value></Value>
             *                 <Value></Value>
             *                 <Value></Value>
             *                 <Value></Value>
             *                 <Value></Value>
             *             </Array>
             *         </Value>
             *     </Cluster>
             * </Value>
             * 
             * Basically we get back a few things
             *  - Value tags indicating actual value data/objects
             *  - Actual object types for some of these, like <Boolean> and <Array> tags
             *  - Value tags without any type indication
             *  
             * As far as I know <Value> tags are on every Control terminal (read: Inputs and Outputs in the RPC
             * description document), and calling the web service will always produce a strictly typed response value.
             * 
             * We want to parse values of <Value> tags without a type, based off the description documents, because the
             * description document provides additional metadata that's important to have (eg, we don't want to just
             * write out an I32 out as a String, or an Array out as an empty value).
             * 
             * ** DESCRIPTION **
             * Sample soap description:
             * <ProgramDescription>
             *   <RPCProgramDescripton>
             *     <Input>
             *       <Name>Terminal #10</Name>
             *       <Description></Description>
             *       <internal_Type>0</internal_Type>
             *       <internal_Min type="string">-9.00788816424188E+15</internal_Min>
             *       <internal_Max type="string">9.00788816424167E+15</internal_Max>
             *       <internal_Exponent type="double">0</internal_Exponent>
             *       <internal_MaxEvalDataCount type="int">-1</internal_MaxEvalDataCount>
             *       <Type>DBL</Type>
             *       <DefaultValue type="double">0</DefaultValue>
             *     </Input>
             *     <Input>
             *       <Name>Terminal #11</Name>
             *       <Description></Description>
             *       <internal_Type>0</internal_Type>
             *       <internal_Type>0</internal_Type>
             *       <internal_Min type="string">-2.147483648E+09</internal_Min>
             *       <internal_Max type="string">2147483647</internal_Max>
             *       <internal_Exponent type="double">0</internal_Exponent>
             *       <internal_MaxEvalDataCount type="int">-1</internal_MaxEvalDataCount>
             *       <Type>I32</Type>
             *       <DefaultValue type="int">0</DefaultValue>
             *     </Input>
             *     <Output>
             *       <Name>Indicator #8</Name>
             *       <Description></Description>
             *       <internal_Type>57346</internal_Type>
             *       <internal_Min type="string">0</internal_Min>
             *       <internal_Max type="string">0</internal_Max>
             *       <internal_Exponent type="double">0</internal_Exponent>
             *       <internal_MaxEvalDataCount type="int">-1</internal_MaxEvalDataCount>
             *       <Type>Array</Type>
             *       <AppendedDoc xml:space="preserve"> </AppendedDoc>
             *       <Array Dimension="2">
             *         <DimSize Index="1">3</DimSize>
             *         <DimSize Index="2">2</DimSize>
             *       </Array>
             *     </Output>
             *   </RPCProgramDescripton>
             * </ProgramDescription>
             * 
             * Basically for each element in the response we have a corresponding element in the
             * same hierarchy with some sort of type value. We want to parse this, and the types per this value.
             * 
             * ** ALGORITHM **
             * We want to parse recursively all of this data in sequential order, since that's how it comes for both
             * response and description document.
             * 
             * Overall this algorithm is pretty simple, we get the type of parser to parse some "value" (from either
             * document) by checking first if there's a type explicitly defined. Then we check if a type of an element
             * is defined in a child element, eg, if checking the type of <Indicator> we look at <Value> for the <Word> tag.
             * We have a bunch of parsers that convert their respective types into object form. Since we don't usually
             * know types at runtime as this is more or less a dynamically typed language, we pass out the parsed objects as
             * System.Objects.
             **************************************************************************************************/
            //Parse out responses
            using (var reader = new StringReader(response))
            using (var reader2 = new StringReader(description))
            {
                // Each child of the response root is one terminal and must hold exactly one child
                // named Value, matched by local name only; Single throws on zero or several.
                var responseElement = XElement.Load(reader);
                var defaultResponseNamespace = responseElement.GetDefaultNamespace();
                var responseTerminalElements = responseElement.Elements()
                    .Select(x => x.Elements().Single(node => node.Name.LocalName == "Value")).ToArray();

                //Parse out descriptions
                var doc = XDocument.Load(reader2);
                // Outputs are found by the description's default namespace, so an Output element
                // in another namespace is not counted.
                var defaultDescNamespace = doc.Root.GetDefaultNamespace();
                // Outputs are taken in document order at any depth and paired by index with the
                // response terminals, so both documents must list terminals in the same order.
                var terminalDescriptions = doc.Descendants(defaultDescNamespace.GetName("Output")).ToArray();

                //These two element counts better be equal
                if (terminalDescriptions.Length != responseTerminalElements.Length)
                {
                    // A count mismatch means the index pairing would be wrong, so nothing is
                    // parsed and no partial result is returned.
                    throw new InvalidOperationException("element counts are not equal");
                }

                // One slot per terminal; kinds whose parser returns null, such as clusters, paths
                // and timestamps, leave null in their slot.
                values = new object[responseTerminalElements.Length];
                //Walk through each terminal response value, parse out the description using the XML desc
                for (int i = 0; i < responseTerminalElements.Length; i++)
                {
                    // Parsing starts from the whole Output element, so the type is read from its
                    // Type attribute or its first child element.
                    values[i] = Parse(new ParseArgs(responseTerminalElements[i], terminalDescriptions[i]));
                }
            }
        }
        //Get a parser from values
        private static IParseTerminal GetParser(ParseArgs args)
        {
            // A Type attribute takes precedence over the element structure; without it, the name
            // of the first child element is the type.
            string type = null;
            //Try getting the type from the "Type" property.
            if (args.DescriptionElement.Attribute(XName.Get("Type")) != null)
            {
                // The attribute is looked up with no namespace, so a namespaced Type attribute is
                // ignored and the fallback is used.
                type = args.DescriptionElement.Attribute(XName.Get("Type")).Value;
            }
            else
            {
                //Otherwise when there isn't a type, we just get the first child of the description
                type = args.DescriptionElement.Elements().First().Name.LocalName;
            }
            // Any type name that is not a key in the map, including a differently spelled one, is
            // rejected here rather than returning null.
            if (!_parseMap.ContainsKey(type))
            {
                throw new InvalidOperationException("Parser cannot parse type");
            }
            return _parseMap[type];
        }
        //Parses an arbitrary XML value
        private static object Parse(ParseArgs args)
        {
            // The parser is chosen from the outer description, then it may step into a child
            // description before parsing, which is how Array reaches its inner element type.
            var parser = GetParser(args);
            args = parser.GetChildParseArgs(args);
            return parser.ParseTerminal(args);
        }
        //Internal parsers follow
        private class ClusterParser : IParseTerminal
        {
            public Object ParseTerminal(ParseArgs args)
            {
                return null;
            }
            public ParseArgs GetChildParseArgs(ParseArgs args)
            {
                // Moves the description down to its Cluster child while keeping the same response
                // value; returns a null description if no such child exists.
                return new ParseArgs(args.TerminalValue, args.DescriptionElement.Element(args.DescriptionElement.GetDefaultNamespace().GetName("Cluster")));
            }
            /// <summary>
            /// Stands in as an element type so an array of clusters can still be allocated; its
            /// elements stay null.
            /// </summary>
            public Type Type { get { return typeof(FakeCluster); } }
            //No actual object in this form, clusters are structs
            private class FakeCluster{ }
        }
        private class DigitalWaveformParser : IParseTerminal
        {
            public Object ParseTerminal(ParseArgs args)
            {
                return null;
            }
            public ParseArgs GetChildParseArgs(ParseArgs args)
            {
                return args;
            }
            public Type Type { get { return typeof(FakeDigitalWaveform); } }
            //No actual object in this form, DigitalWaveforms are structs
            private class FakeDigitalWaveform { }
        }
        private class WaveformParser : IParseTerminal
        {
            public Object ParseTerminal(ParseArgs args)
            {
                return null;
            }
            public ParseArgs GetChildParseArgs(ParseArgs args)
            {
                return args;
            }
            public Type Type { get { return typeof(FakeWaveform); } }
            //No actual object in this form, Waveforms are structs
            private class FakeWaveform{ }
        }
        private class TimeStampParser : IParseTerminal
        {
            public Object ParseTerminal(ParseArgs args)
            {
                return null;
            }
            public ParseArgs GetChildParseArgs(ParseArgs args)
            {
                return args;
            }
            public Type Type { get { return typeof(FakeTimeStamp); } }
            //No actual object in this form, TimeStamps are structs
            private class FakeTimeStamp { }
        }
        /// <summary>
        /// Supports rank 1 and rank 2 only; any other rank fails the dictionary lookup in
        /// ParseTerminal.
        /// </summary>
        private class ArrayParser : IParseTerminal
        {
            private Dictionary<int, Action<Array, XElement[], ParseArgs>> _arrayMap;
            public ArrayParser()
            {
                _arrayMap = new Dictionary<int, Action<Array, XElement[], ParseArgs>>();
                _arrayMap[1] = (array, values, args) =>
                {
                    // Every element is parsed against the same element description, so all
                    // elements share one declared type.
                    for (int i = 0; i < array.Length; i++)
                    {
                        //Need to reparse the element each time since they can all be different
                        var obj = Parse(new ParseArgs(values[i], args.DescriptionElement));
                        array.SetValue(obj, i);
                    }
                };
                // Response values arrive flattened in row-major order; for sizes 2 and 3,
                // values[4] fills [1,1] since k = 1*3 + 1.
                _arrayMap[2] = (array, values, args) =>
                {
                    int k = 0;
                    for (int i = 0; i < array.GetLength(0); i++)
                    {
                        for (int j = 0; j < array.GetLength(1); j++)
                        {
                            var obj = Parse(new ParseArgs(values[k], args.DescriptionElement));
                            array.SetValue(obj, i, j);
                            k++;
                        }
                    }
                };
            }
            public Object ParseTerminal(ParseArgs args)
            {
                // Called after GetChildParseArgs, so DescriptionElement is the inner Array element
                // that carries the Dimension attribute.
                var dim = Int32.Parse(args.DescriptionElement.Attribute(XName.Get("Dimension")).Value,
                    CultureInfo.InvariantCulture);
                //Get the dim sizes, to pass into the array constructor
                var sizes = args.TerminalValue.Elements(XName.Get("DimSize")).Select(x => Int32.Parse(x.Value, CultureInfo.InvariantCulture)).ToArray();
                // Resolves the element type from the Array description's first child to allocate a
                // typed array; element types whose Type throws cannot be arrays here.
                var parser = GetParser(args);
                // The array rank equals the number of DimSize elements found, so the Dimension
                // value read above is not what selects the fill routine.
                var array = Array.CreateInstance(parser.Type, sizes);
                //Reassigning the var for discoverability
                var responseTerminalElements = args.TerminalValue.Elements()
                    .Where(node => node.Name.LocalName == "Value").ToArray();
                // If fewer Value elements exist than the product of the sizes, indexing past the
                // end throws.
                _arrayMap[array.Rank](array, responseTerminalElements, args);
                return array;
            }
            public ParseArgs GetChildParseArgs(ParseArgs args)
            {
                // Steps into the description's Array child so ParseTerminal can read Dimension and
                // the element type.
                return new ParseArgs(args.TerminalValue, args.DescriptionElement.Element(args.DescriptionElement.GetDefaultNamespace().GetName("Array")));
            }
            public Type Type { get { throw new System.NotImplementedException(); } }
        }
        private class BooleanParser : IParseTerminal
        {
            public Object ParseTerminal(ParseArgs args)
            {
                var value = args.TerminalValue.Value;
                int result;
                // Numeric text counts as true only when positive, so 0 and negatives are false;
                // 12345 becomes true.
                if (Int32.TryParse(value, out result))
                {
                    return result > 0;
                }
                else
                {
                    // Non-numeric text must be True or False, case-insensitively, or a
                    // FormatException follows.
                    return Boolean.Parse(value);
                }
            }
            public ParseArgs GetChildParseArgs(ParseArgs args)
            {
                return args;
            }
            public Type Type { get { return typeof(bool); } }
        }
        private class ByteParser : IParseTerminal
        {
            public Object ParseTerminal(ParseArgs args)
            {
                // The Byte type name means signed 8-bit here, hence SByte; Unsigned Byte is the
                // unsigned one.
                return SByte.Parse(args.TerminalValue.Value, CultureInfo.InvariantCulture);
            }
            public ParseArgs GetChildParseArgs(ParseArgs args)
            {
                return args;
            }
            public Type Type { get { return typeof(sbyte); } }
        }
        private class UnsignedByteParser : IParseTerminal
        {
            public Object ParseTerminal(ParseArgs args)
            {
                return Byte.Parse(args.TerminalValue.Value, CultureInfo.InvariantCulture);
            }
            public ParseArgs GetChildParseArgs(ParseArgs args)
            {
                return args;
            }
            public Type Type { get { return typeof(byte); } }
        }
        private class ShortParser : IParseTerminal
        {
            public Object ParseTerminal(ParseArgs args)
            {
                return Int16.Parse(args.TerminalValue.Value, CultureInfo.InvariantCulture);
            }
            public ParseArgs GetChildParseArgs(ParseArgs args)
            {
                return args;
            }
            public Type Type { get { return typeof(short); } }
        }
        private class UnsignedShortParser : IParseTerminal
        {
            public Object ParseTerminal(ParseArgs args)
            {
                return UInt16.Parse(args.TerminalValue.Value, CultureInfo.InvariantCulture);
            }
            public ParseArgs GetChildParseArgs(ParseArgs args)
            {
                return args;
            }
            public Type Type { get { return typeof(ushort); } }
        }
        private class IntParser : IParseTerminal
        {
            public Object ParseTerminal(ParseArgs args)
            {
                return Int32.Parse(args.TerminalValue.Value, CultureInfo.InvariantCulture);
            }
            public ParseArgs GetChildParseArgs(ParseArgs args)
            {
                return args;
            }
            public Type Type { get { return typeof(int); } }
        }
        private class UnsignedIntParser : IParseTerminal
        {
            public Object ParseTerminal(ParseArgs args)
            {
                return UInt32.Parse(args.TerminalValue.Value, CultureInfo.InvariantCulture);
            }
            public ParseArgs GetChildParseArgs(ParseArgs args)
            {
                return args;
            }
            public Type Type { get { return typeof(uint); } }
        }
        private class LongParser : IParseTerminal
        {
            public Object ParseTerminal(ParseArgs args)
            {
                return Int64.Parse(args.TerminalValue.Value, CultureInfo.InvariantCulture);
            }
            public ParseArgs GetChildParseArgs(ParseArgs args)
            {
                return args;
            }
            public Type Type { get { return typeof(long); } }
        }
        private class UnsignedLongParser : IParseTerminal
        {
            public Object ParseTerminal(ParseArgs args)
            {
                return UInt64.Parse(args.TerminalValue.Value, CultureInfo.InvariantCulture);
            }
            public ParseArgs GetChildParseArgs(ParseArgs args)
            {
                return args;
            }
            public Type Type { get { return typeof(ulong); } }
        }
        private class PathParser : IParseTerminal
        {
            public Object ParseTerminal(ParseArgs args)
            {
                return null;
            }
            public ParseArgs GetChildParseArgs(ParseArgs args)
            {
                return args;
            }
            public Type Type { get { throw new System.NotImplementedException(); } }
        }
        private class StringParser : IParseTerminal
        {
            public Object ParseTerminal(ParseArgs args)
            {
                // Returns the concatenated text of the element and its descendants; an empty
                // element gives an empty string, not null.
                return args.TerminalValue.Value;
            }
            public ParseArgs GetChildParseArgs(ParseArgs args)
            {
                return args;
            }
            public Type Type { get { return typeof(string); } }

        }
        private class FloatParser : IParseTerminal
        {
            public Object ParseTerminal(ParseArgs args)
            {
                // Invariant culture keeps the decimal point a period whatever the client's locale.
                return Single.Parse(args.TerminalValue.Value, CultureInfo.InvariantCulture);
            }
            public ParseArgs GetChildParseArgs(ParseArgs args)
            {
                return args;
            }
            public Type Type { get { return typeof(float); } }
        }
        private class DoubleParser : IParseTerminal
        {
            public Object ParseTerminal(ParseArgs args)
            {
                return Double.Parse(args.TerminalValue.Value, CultureInfo.InvariantCulture);
            }
            public ParseArgs GetChildParseArgs(ParseArgs args)
            {
                return args;
            }
            public Type Type { get { return typeof(double); } }
        }
        private class ExtendedParser : IParseTerminal
        {
            public Object ParseTerminal(ParseArgs args)
            {
                return null;
            }
            public ParseArgs GetChildParseArgs(ParseArgs args)
            {
                return args;
            }
            public Type Type { get { throw new System.NotImplementedException(); } }
        }
        private class ParseArgs
        {
            public ParseArgs(XElement terminalValue, XElement descriptionElement)
            {
                TerminalValue = terminalValue;
                DescriptionElement = descriptionElement;
            }
            /// <summary>
            /// The response XML for one value; for arrays it is the Array element holding DimSize
            /// and Value children.
            /// </summary>
            public XElement TerminalValue { get; private set; }
            /// <summary>
            /// The description node for the same value, which may move down a level as parsers step
            /// into children.
            /// </summary>
            public XElement DescriptionElement { get; private set; }
        }
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1064:ExceptionsShouldBePublic", Justification="This isn't an exception")]
        private interface IParseTerminal
        {
            Object ParseTerminal(ParseArgs args);
            /// <summary>
            /// Returns the arguments to parse with; most types return them unchanged, while
            /// container types step down to their child description.
            /// </summary>
            ParseArgs GetChildParseArgs(ParseArgs args);
            /// <summary>
            /// Element type used when this type is the item of an array.
            /// </summary>
            Type Type { get; }
        }
    }
}
