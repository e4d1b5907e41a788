using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

// Written new from its callers (the palette loaders of 259, 309, 318, 351, 352, 381 and others override only ResourcePath,
// the manifest resource name of their palette XML, and read their elements back with PaletteController.GetPalette(id).
// GetPaletteElement(uniqueId)). No part holds the palette XML resources or their format: the elements are read in the
// plainest form of what a palette element holds (see GetPaletteElementsAsync); a loader whose resource is missing gives none.
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A palette loader whose elements are described by an XML file embedded in the loader's own assembly.
    /// </summary>
    public abstract class ResourcePaletteLoader : StaticPaletteLoader
    {
        /// <summary>Gets the manifest resource name of the palette XML in the assembly of the loader.</summary>
        protected abstract string ResourcePath { get; }

        /// <summary>
        /// Reads the elements from the resource: each XML element named <c>PaletteElementCategory</c> is a category whose
        /// child elements are its members, each other XML element is an item whose text is its target (the merge script it
        /// drops); attributes Display, ShortName, Image, UniqueId, Weight, InfoTip and HelpLink give the element's values.
        /// The root element's children are the top elements.
        /// </summary>
        /// <param name="palette">The palette filled.</param>
        /// <returns>The top elements, none when the assembly holds no such resource.</returns>
        public override Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(Palette palette)
        {
            using (var stream = GetType().Assembly.GetManifestResourceStream(ResourcePath))
            {
                if (stream == null)
                {
                    return Task.FromResult(Enumerable.Empty<PaletteElement>());
                }
                var root = XDocument.Load(stream).Root;
                return Task.FromResult<IEnumerable<PaletteElement>>(root.Elements().Select(ReadElement).ToList());
            }
        }

        private static PaletteElement ReadElement(XElement xml)
        {
            var isCategory = xml.Name.LocalName == nameof(PaletteElementCategory);
            var display = (string)xml.Attribute("Display");
            var image = (string)xml.Attribute("Image");
            var uniqueId = (string)xml.Attribute("UniqueId");
            var weight = double.TryParse((string)xml.Attribute("Weight"), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : 0.5;
            PaletteElement element;
            if (isCategory)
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
            return element;
        }
    }
}
