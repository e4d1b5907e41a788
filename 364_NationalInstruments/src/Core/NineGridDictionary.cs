using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using NationalInstruments.Controls;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Dictionary of NineGridSources.
    /// </summary>
    [XmlInclude(typeof(NineGridPathList))]
    [XmlInclude(typeof(TextSource))]
    [XmlInclude(typeof(ImageDataSource))]
    public sealed class NineGridDictionary
    {
        public NineGridDictionary()
        {
            Items = new List<NineGridSource>();
        }

        /// <summary>
        /// Clones NineGridDictionary
        /// </summary>
        public NineGridDictionary Clone()
        {
            var dict = new NineGridDictionary();
            foreach (var source in Items)
            {
                dict.Items.Add(source.Clone());
            }

            dict.Key = Key;
            // The color list is shared by reference, not copied, so edits through ColorTable on
            // the clone also change the original; the cached palette is not copied and is rebuilt
            // on demand.
            dict._localColors = _localColors;

            return dict;
        }

        /// <summary>
        /// Gets the currently loaded color palette
        /// </summary>
        public ColorTable LocalPalette
        {
            get
            {
                // The palette is built once and cached; colors added after the first read are not
                // reflected, and with no colors the result stays null and is recomputed on each
                // read.
                if (_palette == null)
                    if (_localColors != null && _localColors.Any())
                    {
                        _palette = new ColorTable();
                        foreach (var color in ColorTable)
                        {
                            // Each color resolves against the whole table, so a color can refer to
                            // another entry by name.
                            _palette.SetBrush(color.Name, color.ToBrush(ColorTable));
                        }
                    }
                return _palette;
            }
        }

        /// <summary>
        /// Gets or sets the key, or name in XML context.
        /// </summary>
        /// <value>
        /// The key.
        /// </value>
        [XmlAttribute("Key")]
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        /// <value>
        /// The items.
        /// </value>
        [XmlArrayItem(typeof(NineGridPathList))]
        [XmlArrayItem(typeof(TextSource))]
        [XmlArrayItem(typeof(ImageDataSource))]
        public List<NineGridSource> Items { get; private set; }

        /// <summary>
        /// Gets the color table.
        /// </summary>
        /// <value>
        /// The color table.
        /// </value>
        public List<NineGridColor> ColorTable
        {
            get
            {
                // Created on first access so the getter never returns null; reading it alone makes
                // the list non-null but empty, which still yields no palette.
                if (_localColors == null)
                {
                    _localColors = new List<NineGridColor>();
                }
                return _localColors;
            }
        }

        private List<NineGridColor> _localColors;
        private ColorTable _palette;
    }
}
