using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new from its callers: 212's project tags converter joins tags with the delimiter palette synonyms are
    // written with; the palette loaders (341's system diagram palette, 381's plug-in palettes) read palette XML with
    // Parse, and 259's source distribution writes a palette definition's palette with SaveEntirePaletteToXmlStream for
    // 381's loader to read back. No part holds the palette XML format: it is the plainest form of what an element holds.

    /// <summary>
    /// Reads and writes palette descriptions: each XML element named <c>PaletteElementCategory</c> is a category whose
    /// child elements are its members, each other XML element an item whose text is its target (the merge script it
    /// drops); attributes Display, ShortName, Image, UniqueId, Weight, InfoTip, HelpLink and Synonyms give the element's
    /// values. The root element's children are the top elements.
    /// </summary>
    public static class PaletteParser
    {
        /// <summary>The delimiter between the synonyms of a palette item (<see cref="PaletteContent.Synonyms"/>).</summary>
        public const string SynonymDelimiter = ";";

        /// <summary>
        /// Reads the elements of a palette description.
        /// </summary>
        /// <param name="stream">The description; none (a loader whose resource is missing) gives no elements.</param>
        /// <returns>The palette read.</returns>
        public static ParsedPalette Parse(Stream stream)
        {
            var elements = stream == null ? new List<PaletteElement>() : XDocument.Load(stream).Root.Elements().Select(ReadElement).ToList();
            return new ParsedPalette(elements);
        }

        /// <summary>
        /// Writes the elements of a palette (those below its top category) in the form <see cref="Parse"/> reads.
        /// </summary>
        /// <param name="palette">The palette.</param>
        /// <param name="stream">The stream written.</param>
        public static void SaveEntirePaletteToXmlStream(Palette palette, Stream stream)
        {
            new XDocument(new XElement("Palette", palette.TopElement.Elements.Select(WriteElement))).Save(stream);
        }

        private static PaletteElement ReadElement(XElement xml)
        {
            var display = (string)xml.Attribute("Display");
            var image = (string)xml.Attribute("Image");
            var uniqueId = (string)xml.Attribute("UniqueId");
            var weight = double.TryParse((string)xml.Attribute("Weight"), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : 0.5;
            PaletteElement element;
            if (xml.Name.LocalName == nameof(PaletteElementCategory))
            {
                var category = new PaletteElementCategory(display, image, uniqueId, weight);
                category.AddElements(xml.Elements().Select(ReadElement).ToList());
                element = category;
            }
            else
            {
                element = new PaletteElementLeaf(display, image, xml.Value.Trim(), uniqueId, weight);
            }
            element.ShortName = (string)xml.Attribute("ShortName") ?? display;
            element.InfoTip = (string)xml.Attribute("InfoTip");
            element.HelpLink = (string)xml.Attribute("HelpLink");
            element.AddSynonyms(((string)xml.Attribute("Synonyms"))?.Split(new[] { SynonymDelimiter }, System.StringSplitOptions.RemoveEmptyEntries) ?? new string[0]);
            return element;
        }

        private static XElement WriteElement(PaletteElement element)
        {
            var category = element as PaletteElementCategory;
            var xml = new XElement(category != null ? nameof(PaletteElementCategory) : nameof(PaletteElementLeaf));
            xml.SetAttributeValue("Display", element.Display);
            xml.SetAttributeValue("ShortName", element.ShortName);
            xml.SetAttributeValue("Image", element.ImagePath);
            xml.SetAttributeValue("UniqueId", element.UniqueId);
            xml.SetAttributeValue("Weight", element.Weight.ToString("R", CultureInfo.InvariantCulture));
            xml.SetAttributeValue("InfoTip", element.InfoTip);
            xml.SetAttributeValue("HelpLink", element.HelpLink);
            xml.SetAttributeValue("Synonyms", element.Synonyms.Any() ? string.Join(SynonymDelimiter, element.Synonyms) : null);
            if (category != null)
            {
                xml.Add(category.Elements.Select(WriteElement));
            }
            else
            {
                xml.Value = element.Target ?? string.Empty;
            }
            return xml;
        }

        /// <summary>
        /// The elements read from a palette description.
        /// </summary>
        public sealed class ParsedPalette
        {
            internal ParsedPalette(IEnumerable<PaletteElement> paletteElements)
            {
                PaletteElements = paletteElements;
            }

            /// <summary>Gets the top elements read (a category holds its own).</summary>
            public IEnumerable<PaletteElement> PaletteElements { get; }
        }
    }
}
