/*
 * Writes and reads the "Terminals" child element for a NativeMethodCall node. Generate opens the
 * element, writes one "Terminal" element per node terminal with Id, Direction, Wire (when
 * connected), DataType (when set) and Hotspot attributes, and lets property substitutions from the
 * context override any written value. TryParse walks the child elements, builds a NodeTerminal
 * from each Terminal element's attributes and adds it to the node. Terminals the node already owns
 * (error in/out and, when present, library path in/out) are parsed but not added again. Deep copy
 * is declined, and parsing reports false when any Terminal element has an unrecognized attribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using SourceModel = NationalInstruments.SourceModel;
using System.Xml;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The serializer for the "Terminals" element of the persistence model for NativeMethodCall.
    /// </summary>
    public class NativeMethodCallTerminalsSerializer : BaseVIPropertySerializer
    {
        /// <summary>
        /// Takes a type string and a setter, parses the string as an inline type and hands the
        /// parsed type to the setter; TryParse passes it down the parsing chain.
        /// </summary>
        static readonly Action<string,Action<ValriTor>> _defaultTypeParser = ((type,setter)=>setter.Invoke(DataTypeSerializationHelpers.ParseInlineTypeString(type)));

        /// <inheritdoc/>
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            // A null owner is reported as an InvalidOperationException before anything is written.
            var node = (NativeMethodCall)generator.Owner;
            if (node == null) throw new InvalidOperationException("generator.Owner must be a NativeMethodCall");

            // The element name gets the nested-element prefix and the VI namespace, and
            // WriteEndElement closes it, so every Terminal element is nested inside it.
            generator.Generator.XmlWriter.WriteStartElement(PropertySymbol.NestedXmlElementPrefix + "Terminals", "http://www.vendor.example/LabVIEW.VI");
            // Data types are encoded through the method definition serializer's EncodeType with
            // the same generator, so terminal types are written in the same form as the method
            // definition.
            WriteNodeTerminals(generator.Generator.XmlWriter,generator.Context, node, type => NativeMethodCallMethodDefinitionSerializer.EncodeType(type, generator));
            generator.Generator.XmlWriter.WriteEndElement();
        }

        /// <inheritdoc/>
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            var node = (NativeMethodCall)parser.Owner;
            if (node == null) throw new InvalidOperationException("parser.Owner must be a NativeMethodCall");

            // The parsed terminals go straight onto the node, so there is no property value to
            // return; the result only tells whether every terminal parsed.
            value = null;
            return ParseNodeTerminals(parser, node, _defaultTypeParser, parser.Parser.XmlReader);
        }

        /// <inheritdoc/>
        public override bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue)
        {
            // Declines to deep copy, leaving copying of this property to the caller.
            copiedValue = null;
            return false;
        }

        static bool ParseNodeTerminals(IElementPropertyParser parser, Node node, Action<string, Action<ValriTor>> typeParser, XmlReader reader)
        {
            bool success = true;
            var methodCall = (NativeMethodCall)node;

            // Skip the standard terminals for the ErrorCluster and the optional LibraryPathString as they are already added in NativeMethodCall constructor.
            var skipTerminals = new HashSet<string>(){methodCall.ErrorInTerminal.TerminalIdentifier, methodCall.ErrorOutTerminal.TerminalIdentifier};
            if (methodCall.HasLibraryPathTerminals)
            {
                skipTerminals.Add(methodCall.LibraryPathInTerminal.TerminalIdentifier);
                skipTerminals.Add(methodCall.LibraryPathOutTerminal.TerminalIdentifier);
            }

            // An empty Terminals element has no children, so the loop is skipped and only the
            // final Read below advances past it.
            if (!reader.IsEmptyElement)
            {
                // Reads child nodes until the closing tag of the Terminals element; a failed
                // Terminal does not stop the loop, it only clears success.
                while (reader.Read() && reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.LocalName.Equals("Terminal"))
                    {
                        // Any element that parses is added to the node unless its identifier is in
                        // the skip set; a null result means an attribute was not recognized.
                        var terminal = ParseWireableTerminal(parser, "Terminal", typeParser, reader); 
                        if (terminal != null)
                        {
                            if (!skipTerminals.Contains(terminal.TerminalIdentifier))
                            {
                                node.AddTerminal(terminal);                                
                            }
                        }
                        else
                        {
                            success = false;
                        }
                    }
                    else
                    {
                        // Non-Terminal nodes are passed over with SkipToEnd, so unknown children
                        // do not stop parsing.
                        reader.SkipToEnd();
                    }
                }
            }
            // Advances past the end tag (or past the empty element) so the caller's reader
            // continues after the Terminals element.
            reader.Read();
            return success;
        }

        private static NodeTerminal ParseWireableTerminal(IElementPropertyParser parser, string name, Action<string, Action<ValriTor>> typeParser, XmlReader reader)
        {
            // Expects the reader to be on the element named by the caller; on any other element
            // only the assertion is triggered and parsing continues.
            Log.Assert(1526410609, reader.LocalName.Equals(name), "XmlModelGenerator assertion failed");
            var wireableTerminal = new NodeTerminal();
            // An unrecognized attribute discards the whole terminal by returning null, which the
            // caller counts as a failure.
            if (!ParseWireableTerminalAttributes(parser, wireableTerminal, typeParser, reader)) wireableTerminal = null;
            // SkipToEnd runs whether or not the attributes parsed, after the reader has been moved
            // back to the element.
            reader.SkipToEnd();
            return wireableTerminal;
        }

        private static bool ParseWireableTerminalAttributes(IElementPropertyParser parser, WireableTerminal terminal, Action<string, Action<ValriTor>> typeParser, XmlReader reader)
        {
            bool success = true;
            // Visits every attribute even after one fails, so one unknown attribute still lets the
            // others be read, although the terminal is discarded.
            if (reader.MoveToFirstAttribute())
            {
                do
                {
                    if (!ParseWireableTerminalAttribute(parser, terminal, typeParser, reader))
                    {
                        success = false;
                    }
                } while (reader.MoveToNextAttribute());
            }
            // Returns the reader from the last attribute to the element node, which SkipToEnd in
            // the caller expects.
            reader.MoveToElement();
            return success;
        }

        private static bool ParseWireableTerminalAttribute(IElementPropertyParser parser, WireableTerminal terminal, Action<string,Action<ValriTor>> typeParser, XmlReader reader)
        {
            // Namespace declarations, descriptions and wire references are accepted and not
            // stored; only a name outside the handled list makes this return false.
            if (reader.LocalName.Equals("xmlns")) return true;
            if (reader.LocalName.Equals("Description")) return true;
            if (reader.LocalName.Equals("Id"))
            {
                try
                {
                    // An identifier that raises InvalidTokenException leaves the terminal's
                    // default identifier, which may then be a different one from the file.
                    terminal.TerminalIdentifier = reader.Value;
                }
                catch (InvalidTokenException)
                {
                    // ignore invalid terminal name, the default will be retained.
                }
                return true;
            }
            else if (reader.LocalName.Equals("DataType"))
            {
                // The setter runs only when the helper can resolve the type string, so an
                // unresolved type leaves the terminal's data type unchanged.
                DataTypeSerializationHelpers.ParseTypeStringRunSetterWhenKnown(parser, reader.Value, type => terminal.DataType = type);
                return true;
            }
            else if (reader.LocalName.Equals("Direction"))
            {
                try
                {
                    // Matching ignores case, so "output" and "Output" give the same direction; an
                    // unknown name keeps the default.
                    terminal.Direction = (Direction) Enum.Parse(typeof (Direction), reader.Value, true);
                }
                catch (ArgumentException)
                {
                    // assume the default behavior (input).
                }
                return true;
            }
            else if (reader.LocalName.Equals("Wire"))
            {
                // the wire end is being ignored and will be hooked up later
                return true;
            }
            else if (reader.LocalName.Equals("Hotspot"))
            {
                SMPoint xyNativeScreen;
                // A Hotspot value that does not parse is ignored and the previous hotspot remains.
                if (XmlModelParserHelpers.TryParsePointXml(reader.Value, out xyNativeScreen)) terminal.Hotspot = xyNativeScreen;
                return true;
            }
            else if (reader.LocalName.Equals("Bounds"))
            {
                SMRect terminalBounds;
                if (XmlModelParserHelpers.TryParseRectXml(reader.Value, out terminalBounds))
                {
                    // Treats the current hotspot as a fraction of the bounds: with bounds left 10,
                    // top 20, width 30, height 40 and hotspot (0.5, 0.5), the result is (25, 40).
                    // Attributes are read in file order, so a Hotspot attribute after Bounds
                    // overwrites this result.
                    terminal.Hotspot = new SMPoint(terminalBounds.Left + terminalBounds.Width*terminal.Hotspot.X, terminalBounds.Top + terminalBounds.Height*terminal.Hotspot.Y);
                }
                else
                {
                    // Malformed bounds are reported on the terminal but still count as a handled
                    // attribute, so the terminal is kept.
                    terminal.ReportError("FileFormat", null, NationalInstruments.Restricted.SourceModel.FileFormatMessageDescriptors.MalformedBounds, Array.Empty<string>());
                }
                return true;
            }

            return false;
        }


        /// <summary>
        /// Writes out all of the terminals that are contained by the given <paramref name="node"/>.
        /// </summary>
        /// <param name="writer">The writer that is currently writing to the Xml file.</param>
        /// <param name="propertyContext">An optional context that contains a set of <see cref="PropertySubstitution"/> objects to replace the output of a given element's property when persisting the model.</param>
        /// <param name="node">The node who has terminals that are to be serialized.</param>
        public static void WriteNodeTerminals(XmlWriter writer, PropertyContext propertyContext, Node node, Func<ValriTor, string> typeEncoder)
        {
            // Every node terminal gets the same flags; Usage is not among them, so
            // WriteTerminalAttributes never writes it from this path.
            foreach (var terminal in node.NodeTerminals)
            WriteTerminal(writer, terminal, TerminalAttributes.Direction | TerminalAttributes.Hotspot | TerminalAttributes.Wire | TerminalAttributes.DataType, propertyContext, typeEncoder);
        }

        static void WriteTerminal(XmlWriter wr, WireableTerminal terminal, TerminalAttributes attributes, PropertyContext propertyContext, Func<ValriTor, string> typeEncoder)
        {
            wr.WriteStartElement("Terminal");
            WriteTerminalAttributes(wr, terminal, attributes, propertyContext, typeEncoder);
            wr.WriteEndElement();
        }

        static void WriteTerminalAttributes(XmlWriter wr, WireableTerminal terminal, TerminalAttributes attributes, PropertyContext propertyContext, Func<ValriTor, string> typeEncoder)
        {
            // An empty or null identifier makes writing throw, because Id is the only attribute
            // written unconditionally.
            if (string.IsNullOrEmpty(terminal.TerminalIdentifier)) throw new InvalidOperationException("cannot write out terminal with empty or null identifier");

            // Id is written first, before any flag-dependent attribute.
            WritePropertyForElement(wr, terminal, "Id", terminal.TerminalIdentifier, propertyContext);

            if ((attributes & TerminalAttributes.Direction) == TerminalAttributes.Direction)
            {
                WritePropertyForElement(wr, terminal, "Direction", terminal.Direction.ToString(), propertyContext);
            }

            if ((attributes & TerminalAttributes.Usage) == TerminalAttributes.Usage)
            {
                WritePropertyForElement(wr, terminal, "Usage", terminal.Usage.ToString(), propertyContext);
            }

            // The Wire attribute is written only when the terminal is connected, even if the Wire
            // flag is set.
            if ((attributes & TerminalAttributes.Wire) == TerminalAttributes.Wire && terminal.Connected)
            {
                Log.Assert(2620055513, terminal.ConnectedTerminal.Owner is Wire, "XmlModelGenerator assertion failed");
                // Formats the connected wire's identifier with invariant culture behind a leading
                // backslash; the parser accepts this attribute and does not store it.
                string wireId = string.Format(System.Globalization.CultureInfo.InvariantCulture, @"\{0}", terminal.ConnectedTerminal.Connectable.Identifier.IdToString());
                WritePropertyForElement(wr, terminal, "Wire", wireId, propertyContext);
            }

            // An unset data type is left out, so a parsed terminal keeps whatever data type it
            // starts with.
            if ((attributes & TerminalAttributes.DataType) == TerminalAttributes.DataType && !terminal.DataType.IsUnset())
            {
                WritePropertyForElement(wr, terminal, "DataType", typeEncoder(terminal.DataType), propertyContext);
            }

            WriteTerminalGeometryAttributes(wr, terminal, attributes, propertyContext);
        }

        static void WriteTerminalGeometryAttributes(XmlWriter wr, WireableTerminal terminal, TerminalAttributes attributes, PropertyContext propertyContext)
        {
            if ((attributes & TerminalAttributes.Hotspot) == TerminalAttributes.Hotspot)
            {
                var sb = new System.Text.StringBuilder();
                // Writes X and Y separated by a single space with invariant culture, e.g. a
                // hotspot (30, 15) becomes the two persisted numbers joined by a space, which is
                // the text the parser's TryParsePointXml reads back.
                sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0} {1}", terminal.Hotspot.X.FormatForPersistence(), terminal.Hotspot.Y.FormatForPersistence());
                WritePropertyForElement(wr, terminal, "Hotspot", sb.ToString(), propertyContext);
            }
        }

        private static void WritePropertyForElement(XmlWriter writer, Element element, string propertyName, string propertyValue, PropertyContext context)
        {
            // Delegates with a null namespace, so the attribute is written without a namespace.
            WritePropertyForElement(writer, element, propertyName, null, propertyValue, context);
        }
        private static void WritePropertyForElement(XmlWriter writer, Element element, string propertyName, string propertyNamespace, string propertyValue, PropertyContext context)
        {
            // The first substitution for the same element instance and property name wins; when
            // there is none, the value passed in is written.
            var propertySubstitution = context.PropertySubstitutions.FirstOrDefault(ps => ps.Element == element && ps.PropertyName == propertyName);
            var valueToWrite = propertySubstitution != null ? propertySubstitution.PropertyValue : propertyValue;
            // A null or empty namespace writes a plain attribute; any other value writes the
            // attribute in that namespace.
            if (string.IsNullOrEmpty(propertyNamespace))
            {
                writer.WriteAttributeString(propertyName, valueToWrite);
            }
            else
            {
                writer.WriteAttributeString(propertyName, propertyNamespace, valueToWrite);
            }
        }
    }
}
