/*
 * Reads and writes a NativeMethodCall's terminals as a nested "Terminals" XML element holding one
 * "Terminal" child per terminal. Generate writes each node terminal's Id, Direction, Wire,
 * DataType and Hotspot attributes, applying any matching property substitution from the context.
 * TryParse walks the child elements, builds a NodeTerminal from each element's attributes, and
 * adds it to the owner directly, so no property value is returned. Terminals whose identifiers
 * belong to the call's own error and library-path terminals are parsed but not added. A terminal
 * with an unrecognised attribute is discarded, and the whole parse then reports failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.CommonModel;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Core;
using System.Globalization;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Serializes terminal information on the NativeMethodCall.
    /// </summary>
    public class NativeMethodCallTerminalsSerializer : BaseVIPropertySerializer
    {
        /// <summary>
        /// Wraps ParseInlineTypeString as a string-plus-setter callback; TryParse hands it down the
        /// parsing chain.
        /// </summary>
        private static readonly Action<string, Action<ValriTor>> _defaultTypeParser =
           (type, setter) => setter(DataTypeSerializationHelpers.ParseInlineTypeString(type));

        /// <inheritdoc/>
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            var owner = (NativeMethodCall)generator.Owner;
            if (owner == null)
                throw new InvalidOperationException("generator.Owner must be a NativeMethodCall");

            // The wrapper element takes the symbol's namespace, and its name is the nested-element
            // prefix followed by "Terminals".
            generator.Generator.XmlWriter.WriteStartElement(
                PropertySymbol.NestedXmlElementPrefix + "Terminals",
                symbol.FullyQualifiedName.NamespaceName);
            // Data types are encoded by the method-definition serializer, so type strings match
            // what that serializer writes.
            NativeMethodCallTerminalsSerializer.WriteNodeTerminals(generator.Generator.XmlWriter, generator.Context, owner, type => NativeMethodCallMethodDefinitionSerializer.EncodeType(type, generator));
            generator.Generator.XmlWriter.WriteEndElement();
        }

        /// <inheritdoc/>
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            var owner = (NativeMethodCall)parser.Owner;
            if (owner == null)
                throw new InvalidOperationException("parser.Owner must be a NativeMethodCall");

            // Terminals are added straight onto the owner while parsing, so there is no property
            // value to return.
            value = null;
            return NativeMethodCallTerminalsSerializer.ParseNodeTerminals(parser, owner, NativeMethodCallTerminalsSerializer._defaultTypeParser, parser.Parser.XmlReader);
        }

        /// <inheritdoc/>
        public override bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue)
        {
            // Reports that no deep copy was made, with a null value.
            copiedValue = null;
            return false;
        }

        #region Parsing Methods

        private static bool ParseNodeTerminals(IElementPropertyParser parser, Node node, Action<string, Action<ValriTor>> typeParser, XmlReader reader)
        {
            // Stays true unless some terminal fails to parse; a failure does not stop the rest of
            // the terminals from being read.
            bool success = true;
            var nmc = (NativeMethodCall)node;
            // Native method calls have special terminals, like error in and out, that aren't part of the method.  We don't
            // want to expose those as "Terminals" components.
            var specialTerminalIds = new HashSet<string>(
                new[] { nmc.ErrorInTerminal.TerminalIdentifier, nmc.ErrorOutTerminal.TerminalIdentifier });
            // In native libraries with more than one method in the library, we have two extra terminals for the path of the library.
            // These are editor-only and we don't want to see them in "Terminals" components.
            if (nmc.HasLibraryPathTerminals)
            {
                specialTerminalIds.Add(nmc.LibraryPathInTerminal.TerminalIdentifier);
                specialTerminalIds.Add(nmc.LibraryPathOutTerminal.TerminalIdentifier);
            }

            // Allow for empty terminals
            if (!reader.IsEmptyElement)
            {
                // Reads sibling nodes until the closing tag of the Terminals element; any element
                // not named "Terminal" is skipped whole.
                while (reader.Read() && (reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.LocalName.Equals("Terminal"))
                    {
                        var terminal = ParseWireableTerminal(parser, "Terminal", typeParser, reader);
                        if (terminal != null)
                        {
                            // Special terminals are still parsed, but the node keeps its own
                            // instances, so parsed copies with those identifiers are dropped.
                            if (!specialTerminalIds.Contains(terminal.TerminalIdentifier))
                            {
                                node.AddTerminal(terminal);
                            }
                        }
                        else
                            success = false;
                    }
                    else
                        reader.SkipToEnd();
                }
            }
            // Moves past the Terminals end tag, or past the empty element itself, so the caller's
            // reader sits on the next node.
            reader.Read();
            return success;
        }

        private static NodeTerminal ParseWireableTerminal(IElementPropertyParser parser, string name, Action<string, Action<ValriTor>> typeParser, XmlReader reader)
        {
            // Callers must position the reader on the element they are asking for.
            Log.Assert(1526410609u, reader.LocalName.Equals(name), "XmlModelGenerator assertion failed");
            var terminal = new NodeTerminal();
            // Any attribute that fails makes the whole terminal null, and the caller then marks
            // the overall parse as failed.
            if (!NativeMethodCallTerminalsSerializer.ParseWireableTerminalAttributes(parser, terminal, typeParser, reader))
            {
                terminal = null;
            }
            // Called whether or not the attributes parsed, so the reader still leaves this
            // element's content behind.
            reader.SkipToEnd();
            return terminal;
        }

        private static bool ParseWireableTerminalAttributes(IElementPropertyParser parser, WireableTerminal terminal, Action<string, Action<ValriTor>> typeParser, XmlReader reader)
        {
            bool success = true;
            // An element with no attributes yields a terminal with default values and counts as
            // success.
            if (reader.MoveToFirstAttribute())
            {
                do
                {
                    // Every attribute is visited even after one fails, so later attributes still
                    // get applied before the terminal is thrown away.
                    if (!NativeMethodCallTerminalsSerializer.ParseWireableTerminalAttribute(parser, terminal, typeParser, reader))
                    {
                        success = false;
                    }
                }
                while (reader.MoveToNextAttribute());
            }
            // Returns the reader from the attributes to the element node, which the caller's
            // SkipToEnd expects.
            reader.MoveToElement();

            return success;
        }

        private static bool ParseWireableTerminalAttribute(IElementPropertyParser parser, WireableTerminal terminal, Action<string, Action<ValriTor>> typeParser, XmlReader reader)
        {
            // Returns true for a known attribute, including ones deliberately ignored such as
            // xmlns, Description and Wire, and false only for an unknown name.
            if (reader.LocalName.Equals("xmlns"))
                return true;
            if (reader.LocalName.Equals("Description"))
                return true;
            if (reader.LocalName.Equals("Id"))
            {
                try
                {
                    terminal.TerminalIdentifier = reader.Value;
                }
                catch (InvalidOperationException)
                {
                    // Allow invalid identifiers to be ignored to prevent latent compat issues
                }
                return true;
            }
            if (reader.LocalName.Equals("DataType"))
            {
                // The data type is assigned through a setter callback given to the helper, not
                // from a returned value.
                DataTypeSerializationHelpers.ParseTypeStringRunSetterWhenKnown(parser, reader.Value, type => terminal.DataType = type);
                return true;
            }
            if (reader.LocalName.Equals("Direction"))
            {
                try
                {
                    // Matching is case-insensitive, so "output" and "Output" give the same value;
                    // an unknown name keeps the default direction.
                    terminal.Direction = (Direction)Enum.Parse(typeof(Direction), reader.Value, true);
                }
                catch (ArgumentException)
                {
                    // Don't set anything, keep the default
                }
                return true;
            }
            if (reader.LocalName.Equals("Wire"))
                return true;
            if (reader.LocalName.Equals("Hotspot"))
            {
                // A malformed Hotspot is silently ignored, whereas a malformed Bounds reports an
                // error.
                if (XmlModelParserHelpers.TryParsePointXml(reader.Value, out var hotspot))
                {
                    terminal.Hotspot = hotspot;
                }
                return true;
            }
            if (reader.LocalName.Equals("Bounds"))
            {
                if (XmlModelParserHelpers.TryParseRectXml(reader.Value, out var bounds))
                {
                    // The current Hotspot is read as a fraction of the bounds, so the result
                    // depends on attribute order. For example, bounds at left 10, top 20, width
                    // 30, height 40 with a hotspot of (0.5, 0.25) give (25, 30).
                    terminal.Hotspot = new SMPoint(bounds.Left + bounds.Width * terminal.Hotspot.X, bounds.Top + bounds.Height * terminal.Hotspot.Y);
                }
                else
                {
                    terminal.ReportError("FileFormat", null, FileFormatMessageDescriptors.MalformedBounds);
                }
                return true;
            }
            return false;
        }
        #endregion

        #region Generation Methods

        /// <summary>
        /// Writes all terminal objects associated with a node.
        /// </summary>
        /// <param name="writer">Xml stream to write to.</param>
        /// <param name="propertyContext">Context that supplies property substitutions for the written values.</param>
        /// <param name="node">A node to write terminal attributes for.</param>
        /// <param name="typeEncoder">Callback that encodes data types.</param>
        public static void WriteNodeTerminals(XmlWriter writer, PropertyContext propertyContext, Node node, Func<ValriTor, string> typeEncoder)
        {
            // Every terminal gets the same flag set; Usage is not part of it, so no Usage
            // attribute is written here.
            foreach (var t in node.NodeTerminals)
            {
                NativeMethodCallTerminalsSerializer.WriteTerminal(writer, t, TerminalAttributes.Direction | TerminalAttributes.Hotspot | TerminalAttributes.Wire | TerminalAttributes.DataType,
                    propertyContext, typeEncoder);
            }
        }

        private static void WriteTerminal(XmlWriter wr, WireableTerminal terminal, TerminalAttributes attributes, PropertyContext propertyContext, Func<ValriTor, string> typeEncoder)
        {
            // Each terminal becomes one empty "Terminal" element, with all of its data held in
            // attributes.
            wr.WriteStartElement("Terminal");
            NativeMethodCallTerminalsSerializer.WriteTerminalAttributes(wr, terminal, attributes, propertyContext, typeEncoder);
            wr.WriteEndElement();
        }

        private static void WriteTerminalAttributes(XmlWriter wr, WireableTerminal terminal, TerminalAttributes attributes, PropertyContext propertyContext, Func<ValriTor, string> typeEncoder)
        {
            // Checked before any attribute is written; the Id is required because parsing uses it
            // to filter special terminals.
            if (string.IsNullOrEmpty(terminal.TerminalIdentifier))
                throw new InvalidOperationException("cannot write out terminal with empty or null identifier");

            NativeMethodCallTerminalsSerializer.WritePropertyForElement(wr, terminal, "Id", terminal.TerminalIdentifier, propertyContext);
            if ((attributes & TerminalAttributes.Direction) == TerminalAttributes.Direction)
            {
                NativeMethodCallTerminalsSerializer.WritePropertyForElement(wr, terminal, "Direction", terminal.Direction.ToString(), propertyContext);
            }
            if ((attributes & TerminalAttributes.Usage) == TerminalAttributes.Usage)
            {
                NativeMethodCallTerminalsSerializer.WritePropertyForElement(wr, terminal, "Usage", terminal.Usage.ToString(), propertyContext);
            }
            // Only connected terminals get a Wire attribute; unconnected ones omit it.
            if ((attributes & TerminalAttributes.Wire) == TerminalAttributes.Wire && terminal.Connected)
            {
                Log.Assert(2620055513u, terminal.ConnectedTerminal.Owner is Wire, "XmlModelGenerator assertion failed");

                // The wire reference is a backslash followed by the connected element's identifier
                // string; an identifier of "w3" gives "\w3".
                string connectedId = string.Format(CultureInfo.InvariantCulture, "\\{0}", terminal.ConnectedTerminal.Connectable.Identifier.IdToString());
                NativeMethodCallTerminalsSerializer.WritePropertyForElement(wr, terminal, "Wire", connectedId, propertyContext);
            }
            // An unset data type is left out entirely rather than encoded.
            if ((attributes & TerminalAttributes.DataType) == TerminalAttributes.DataType && !terminal.DataType.IsUnset())
            {
                NativeMethodCallTerminalsSerializer.WritePropertyForElement(wr, terminal, "DataType", typeEncoder(terminal.DataType), propertyContext);
            }
            NativeMethodCallTerminalsSerializer.WriteTerminalGeometryAttributes(wr, terminal, attributes, propertyContext);
        }

        private static void WriteTerminalGeometryAttributes(XmlWriter wr, WireableTerminal terminal, TerminalAttributes attributes, PropertyContext propertyContext)
        {
            if ((attributes & TerminalAttributes.Hotspot) == TerminalAttributes.Hotspot)
            {
                var builder = new System.Text.StringBuilder();
                // Written as "X Y", separated by a space and formatted with the invariant culture,
                // so reading the file does not depend on locale.
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0} {1}", terminal.Hotspot.X.FormatForPersistence(), terminal.Hotspot.Y.FormatForPersistence());
                NativeMethodCallTerminalsSerializer.WritePropertyForElement(wr, terminal, "Hotspot", builder.ToString(), propertyContext);
            }
        }

        private static void WritePropertyForElement(XmlWriter writer, Element element, string propertyName, string propertyValue, PropertyContext context)
        {
            // Passes a null namespace, so the attribute is written without a namespace.
            WritePropertyForElement(writer, element, propertyName, null, propertyValue, context);

        }

        private static void WritePropertyForElement(XmlWriter writer, Element element, string propertyName, string propertyNamespace, string propertyValue, PropertyContext context)
        {
            // The first substitution that matches both this element and the property name
            // overrides the computed value; with no match, the given value is written.
            var replacement = context.PropertySubstitutions.FirstOrDefault(ps => ps.Element == element && ps.PropertyName == propertyName);
            var value = replacement != null ? replacement.PropertyValue : propertyValue;
            if (string.IsNullOrEmpty(propertyNamespace))
            {
                writer.WriteAttributeString(propertyName, value);
            }
            else
            {
                writer.WriteAttributeString(propertyName, propertyNamespace, value);
            }
        }
        #endregion
    }
}
