/*
 * Holds a design's serializable data as XML type "ControlDesign": nine-grid item dictionaries, a
 * flat list of named color entries, horizontal and vertical guidelines, a target string and a
 * design size. Clone copies this data into a new instance, and ThemePalette turns the color
 * entries into a ColorTable of brushes on first use and caches it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Windows;
using NationalInstruments.Controls;

namespace NationalInstruments.Core
{
    [XmlType("ControlDesign")]
    public class ControlDesignDictionary
    {
        public ControlDesignDictionary()
        {
            // The lists are created up front and have private setters, so XmlSerializer fills
            // these same instances through their getters.
            Items = new List<NineGridDictionary>();
            HorizontalGuidelines = new List<SMGuideline>();
            VerticalGuidelines = new List<SMGuideline>();
            ColorTable = new List<NineGridColor>();
        }

        public ControlDesignDictionary Clone()
        {
            var ret = new ControlDesignDictionary();
            foreach (var item in Items)
            {
                // Only items are cloned; color entries and guidelines are added as they are.
                ret.Items.Add(item.Clone());
            }
            foreach (var item in ColorTable)
            {
                ret.ColorTable.Add(item);
            }
            ret.Target = Target;
            ret.DesignWidth = DesignWidth;
            ret.DesignHeight = DesignHeight;

            foreach (var item in HorizontalGuidelines)
                ret.HorizontalGuidelines.Add(item);
            foreach (var item in VerticalGuidelines)
                ret.VerticalGuidelines.Add(item);
            // Reading ThemePalette builds this instance's palette if needed, and the clone then
            // holds the same ColorTable object.
            ret._palette = ThemePalette;
            return ret;
        }

        #region Serialization

        private ColorTable _palette;

        [XmlAttribute("Target")]
        public string Target { get; set; }
        [XmlAttribute("DesignWidth")]
        public double DesignWidth { get; set; }
        [XmlAttribute("DesignHeight")]
        public double DesignHeight { get; set; }
        public List<NineGridColor> ColorTable { get; private set; }

        public List<SMGuideline> HorizontalGuidelines { get; private set; }
        public List<SMGuideline> VerticalGuidelines { get; private set; }
        public List<NineGridDictionary> Items { get; private set; }

        public ColorTable ThemePalette
        {
            get
            {
                // Built once: while ColorTable is empty this returns null and tries again on the
                // next read, and entries added after the first build are not picked up.
                if (_palette == null && ColorTable.Any())
                {
                    _palette = new ColorTable();
                    foreach (var item in ColorTable)
                    {
                        _palette.SetBrush(item.Name, item.ToBrush(ColorTable));
                    }
                }
                return _palette;
            }
        }

        #endregion
    }
}
