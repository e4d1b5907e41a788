using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml;
using NationalInstruments.Composition;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Localization;
using NationalInstruments.X3.PluginInterfaces;
using NationalInstruments.X3.Shared;
using NationalInstruments.SourceModel.Modeling.Parsing;

namespace NationalInstruments.X3.X3VI.Design.View.Block.TerminalControls.ValueDisplay
{
    /// <summary>
    /// Parses the XML definitions of value displays
    /// </summary>
    [Export]
    public class DefinitionParser
    {
        /// <summary>
        /// Gets or sets the client.
        /// </summary>
        /// <value>
        /// The interface to the rest of the X3 client.
        /// </value>
        [Import]
        public IClient Client { get; set; }

        /// <summary>
        /// Gets or sets the current X3 editor.
        /// </summary>
        /// <value>
        /// The current X3 editor.
        /// </value>
        [Import]
        public IX3Editor X3Editor { get; set; }

        /// <summary>
        /// Gets or sets the composition host.
        /// </summary>
        /// <value>
        /// The composition host.
        /// </value>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Parses a definition from a path.
        /// </summary>
        /// <param name="pathToDefinition">The path to definition.</param>
        /// <returns>A <see cref="ValueDisplayDefinition"/>.</returns>
        public ValueDisplayDefinition ParseValueDisplayDefinition(string pathToDefinition)
        {
            // Display definitions accept Range and Default entries, which configuration
            // definitions reject.
            return ParseCore(pathToDefinition, false);
        }

        /// <summary>
        /// Parses a configuration definition from a path.
        /// </summary>
        /// <param name="pathToDefinition">The path to definition.</param>
        /// <returns>A <see cref="ValueDisplayDefinition"/>.</returns>
        public ValueDisplayDefinition ParseConfigurationDefinition(string pathToDefinition)
        {
            // Configuration definitions may hold only Point and Wired entries; a Range or Default
            // throws and falls back to an empty static definition.
            return ParseCore(pathToDefinition, true);
        }

        /// <summary>
        /// Parsing never throws to the caller; any failure yields a static definition instead.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Any failure of parsing is recoverable with the default.")]
        private ValueDisplayDefinition ParseCore(string pathToDefinition, bool forConfiguration)
        {
            ValueDisplayDefinition result = null;

            try
            {
                // If null or an empty string, we interpret that as having no associated definition
                if (string.IsNullOrEmpty(pathToDefinition))
                {
                    // A null or empty path still produces a definition with one Default entry, so
                    // a later match always finds something.
                    result = new ValueDisplayDefinition(DefinitionType.Static, pathToDefinition, null, null);
                    result.Entries.Add(new ValueDisplayDefault(null));
                }
                else
                {
                    // We make a special case of non-XML definitions that are interpreted as a static image
                    if (!Path.GetExtension(pathToDefinition).Equals(".xml", StringComparison.OrdinalIgnoreCase))
                    {
                        // A non-XML path is treated as a single static image named by the path
                        // itself.
                        result = new ValueDisplayDefinition(DefinitionType.Static, pathToDefinition, null, null);
                        result.Entries.Add(new ValueDisplayStatic());
                    }
                    else
                    {
                        // The file is read through the client rather than the file system, so the
                        // path is resolved the same way as image lookups.
                        using (Stream inStream = Client.OpenRead(pathToDefinition))
                        {
                            XmlReaderSettings xmlSettings = new XmlReaderSettings();
                            xmlSettings.IgnoreWhitespace = true;
                            xmlSettings.IgnoreComments = true;
                            using (XmlReader xmlReader = XmlReader.Create(inStream, xmlSettings))
                            {
                                // Find top-level definition
                                xmlReader.Read();
                                // A self-closing root has no children, so result stays null and is
                                // returned as null rather than as the fallback.
                                if (!xmlReader.IsEmptyElement)
                                {
                                    // Only the first Definition element found under the root is
                                    // parsed; any later ones are ignored.
                                    while (xmlReader.Read())
                                    {
                                        if (xmlReader.LocalName == "Definition")
                                        {
                                            result = ParseDefinition(pathToDefinition, forConfiguration, null, xmlReader);
                                            break;
                                        }
                                    }
                                }
                            }                           
                        }
                    }
                }
            }
            catch (Exception)
            {
                // If we catch an exception in parsing, we interpret the definition as a simple static value
                result = new ValueDisplayDefinition(DefinitionType.Static, pathToDefinition, null, null);
                // Configuration fallbacks get no Default entry, so on error nothing matches and no
                // configuration image is shown.
                if (!forConfiguration)
                {
                    result.Entries.Add(new ValueDisplayDefault(null));
                }
            }

            return result;
        }

        /// <summary>
        /// On entry the reader sits on a Definition start element; on return it has moved past that
        /// element's end tag, so the caller's loop can continue.
        /// </summary>
        private ValueDisplayDefinition ParseDefinition(string pathToDefinition, bool forConfiguration, string imageNameBase, XmlReader xmlReader)
        {
            // parse definition type (required)
            string defTypeStr = xmlReader.GetAttribute("Type");
            string terminalName = xmlReader.GetAttribute("TerminalName");
            string attrImageNameBase = xmlReader.GetAttribute("ImageNameBase");

            // Figure out the image name base (where it will get the png resources)

            // If none specified by a parent, we are a top-level definition. We use the optionally specified base if it exists,
            // otherwise we take it from the definition path, falling back to an empty base.
            // Otherwise, we are a sub-definition and because there is no base specified, we stick with the base we were given
            if (imageNameBase == null)
            {
                // Only a top-level definition may set the base; sub-definitions inherit it so all
                // images share one prefix. For example, a path of "Motor.xml" with no
                // ImageNameBase gives the base "Motor".
                if (attrImageNameBase != null)
                {
                    imageNameBase = attrImageNameBase;
                }
                else if (!string.IsNullOrEmpty(pathToDefinition))
                {
                    imageNameBase = Path.GetFileNameWithoutExtension(pathToDefinition);
                }
                else
                {
                    imageNameBase = string.Empty;
                }
            }
            // However, if we get specified a base and we were given a base for our parent (this case), we are in a very erroneous state so assert.
            else if (attrImageNameBase != null)
            {
                // Only a debug assertion fires here; the parent's base is kept and the attribute
                // is ignored.
                X3Log.DebugLog.Assert(false, " Can only specify ImageNameBase in top-level definition");
            }

            DefinitionType defType;
            // A missing Type gives null, which fails TryParse and so throws; the catch in
            // ParseCore turns that into a static fallback.
            if (!Enum.TryParse(defTypeStr, out defType))
            {
                throw new InvalidParseException("Invalid definition type");
            }

            var result = new ValueDisplayDefinition(defType, pathToDefinition, imageNameBase, terminalName);

            // Instantiate a string helper in case the definition uses it
            var sHelper = new ValueDisplayStringHelper(pathToDefinition, Client, X3Editor);

            // Entries are read as siblings until the definition's end tag; any element other than
            // the four known names is skipped.
            if (xmlReader.IsEmptyElement)
            {
                xmlReader.Read();
                return result;
            }

            xmlReader.Read();
            while (xmlReader.NodeType != XmlNodeType.EndElement)
            {
                ValueDisplayEntry entry = null;

                string imageSuffix = xmlReader.GetAttribute("ImageSuffix");

                if (xmlReader.LocalName == "Range")
                {
                    if (forConfiguration)
                    {
                        throw new InvalidParseException("Unsupported entry type");
                    }

                    string start = xmlReader.GetAttribute("Start");
                    string startInclusive = xmlReader.GetAttribute("StartInclusive");
                    string end = xmlReader.GetAttribute("End");
                    string endInclusive = xmlReader.GetAttribute("EndInclusive");

                    // Ranges exist only for numeric types, and Boolean or String ranges throw.
                    if (defType == DefinitionType.Double)
                    {
                        entry = new ValueDisplayRangeDouble(start, startInclusive, end, endInclusive, imageSuffix);
                    }
                    else if (defType == DefinitionType.Integer)
                    {
                        entry = new ValueDisplayRangeInt(start, startInclusive, end, endInclusive, imageSuffix);
                    }
                    else
                    {
                        throw new ArgumentException("Unsupported range type");
                    }
                }
                else if (xmlReader.LocalName == "Point")
                {
                    string value = xmlReader.GetAttribute("Value");
                    string displayNameKey = xmlReader.GetAttribute("Name");
                    string ignoreImageInAdornerString = xmlReader.GetAttribute("IgnoreImageInAdorner");
                    string displayName = null;

                    if (displayNameKey != null)
                    {
                        displayName = sHelper.GetString(displayNameKey);
                    }

                    ValueDisplayPoint point = null;
                    if (defType == DefinitionType.Double)
                    {
                        point = new ValueDisplayPointDouble(value, imageSuffix);
                    }
                    else if (defType == DefinitionType.Integer)
                    {
                        point = new ValueDisplayPointInt(value, imageSuffix);
                    }
                    else if (defType == DefinitionType.Boolean)
                    {
                        point = new ValueDisplayPointBoolean(value, imageSuffix);
                    }
                    else if (defType == DefinitionType.String)
                    {
                        point = new ValueDisplayPointString(value, imageSuffix);
                    }
                    else
                    {
                        throw new ArgumentException("Unsupported point type");
                    }

                    // Without a Name key, Boolean points show the localized True or False, and
                    // other points show their value text.
                    if (displayName == null)
                    {
                        if (defType == DefinitionType.Boolean)
                        {
                            var booleanEntry = (ValueDisplayPointBoolean)point;
                            if (booleanEntry.ParsedValue)
                            {
                                displayName = Blocks.BooleanTrue;
                            }
                            else
                            {
                                displayName = Blocks.BooleanFalse;
                            }
                        }
                        else
                        {
                            displayName = point.StringValue;
                        }
                    }

                    point.DisplayName = displayName;

                    bool val;
                    // An absent or unparsable attribute leaves IgnoreImageInAdorner at its
                    // default.
                    if (!string.IsNullOrEmpty(ignoreImageInAdornerString) && X3Serialization.TryParseBoolean(ignoreImageInAdornerString, out val))
                    {
                        point.IgnoreImageInAdorner = val;
                    }

                    entry = point;
                }
                else if (xmlReader.LocalName == "Wired")
                {
                    entry = new ValueDisplayWired(imageSuffix);
                }
                else if (xmlReader.LocalName == "Default")
                {
                    if (forConfiguration)
                    {
                        throw new InvalidParseException("Unsupported entry type");
                    }

                    entry = new ValueDisplayDefault(imageSuffix);
                }
                
                // Entries are added in document order, so the first matching entry in the file
                // wins when matching.
                if (entry != null)
                {
                    result.Entries.Add(entry);

                    // A self-closing entry has no child, so a single Read moves to the next
                    // sibling.
                    if (xmlReader.IsEmptyElement)
                    {
                        xmlReader.Read();
                    }
                    else
                    {
                        // A non-empty entry is assumed to contain at most one child Definition
                        // followed by its end tag. Sub-definitions are always parsed as display
                        // definitions, even within a configuration.
                        xmlReader.Read();
                        if (xmlReader.LocalName == "Definition")
                        {
                            entry.SubDefinition = ParseDefinition(pathToDefinition, false, imageNameBase, xmlReader);
                        }

                        // Moves past the entry's end tag. Only one node is consumed, so an entry
                        // with other kinds of children would desynchronize the loop.
                        xmlReader.Read();
                    }
                }
                else
                {
                    xmlReader.Skip();
                }
            }

            // Moves past this definition's end tag, handing control back to the caller positioned
            // on the next sibling.
            xmlReader.Read();
            return result;
        }
    }
}
