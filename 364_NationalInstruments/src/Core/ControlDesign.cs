using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.IO;
using System.Xml.Serialization;
using NationalInstruments.Controls;
using System.Collections.ObjectModel;
using System.Windows.Markup;

namespace NationalInstruments.Core
{
    /// <summary>
    /// This class contains a collection of RenderDataCollections.  This is used to simplify "Controls" that need to
    /// render multiple items.
    /// </summary>
    [CLSCompliant(true)]
    public class ControlDesign : ObservableCollection<RenderDataCollection>
    {
        public ControlDesign()
        {
            _colorResolver = new WeakReference<IColorResolver>(null);
            HorizontalGuidelines = new GuidelineCollection();
            VerticalGuidelines = new GuidelineCollection();
        }

        /// <summary>
        /// Loads from a control design dictionary
        /// </summary>
        /// <param name="dictionary">contains the dictionary data</param>
        public void CopyFromDictionary(ControlDesignDictionary dictionary)
        {
            // This appends to the existing contents and does not clear them first, so calling it
            // twice duplicates the render collections.
            foreach (var item in dictionary.Items)
            {
                var rdc = new RenderDataCollection();
                rdc.CopyFromDictionary(item);
                Add(rdc);
            }
            this.Target = dictionary.Target;
            this.DesignWidth = dictionary.DesignWidth;
            this.DesignHeight = dictionary.DesignHeight;
            // If the dictionary has no guidelines, the current collections are kept as they are
            // rather than replaced with empty ones.
            if (dictionary.HorizontalGuidelines != null && dictionary.HorizontalGuidelines.Any())
                HorizontalGuidelines = new GuidelineCollection(dictionary.HorizontalGuidelines.Select(s => s.ToGuideline()));
            if (dictionary.VerticalGuidelines != null && dictionary.VerticalGuidelines.Any())
                VerticalGuidelines = new GuidelineCollection(dictionary.VerticalGuidelines.Select(s => s.ToGuideline()));
        }

        /// <summary>
        /// Dumps the rendering info to the specified dictionary.  Used chiefly for serialization.
        /// </summary>
        /// <returns>a dictionary object</returns>
        public ControlDesignDictionary ToDictionary()
        {
            var dictionary = new ControlDesignDictionary();
            foreach (var item in this)
            {
                // A clone is serialized, so the live collections are never changed by
                // ToDictionary.
                var clone = item.Clone();
                dictionary.Items.Add(clone.ToDictionary());
                foreach(var subItem in clone)
                {
                    if (subItem.Source != null)
                    {
                        var palette = subItem.Source.LocalPalette;
                        if (palette != null)
                        {
                            foreach (var brush in palette.Brushes)
                            {
                                // Local palette brushes from every sub-item are flattened into one
                                // table, so duplicate names can appear.
                                dictionary.ColorTable.Add(NineGridColor.FromBrush(brush.Key, brush.Value));
                            }
                        }
                    }
                }
            }
            dictionary.Target = Target;
            dictionary.DesignWidth = DesignWidth;
            dictionary.DesignHeight = DesignHeight;
            if (HorizontalGuidelines != null && HorizontalGuidelines.Any())
            {
                foreach (var item in HorizontalGuidelines)
                    dictionary.HorizontalGuidelines.Add(new SMGuideline(item));
            }
            if (VerticalGuidelines != null && VerticalGuidelines.Any())
            {
                foreach (var item in VerticalGuidelines)
                    dictionary.VerticalGuidelines.Add(new SMGuideline(item));
            }
            return dictionary;
        }

        #region API
        /// <summary>
        /// Gets or sets the target of the design
        /// </summary>
        public string Target { get; set; }

        /// <summary>
        /// Defines the width of the design
        /// </summary>
        public double DesignWidth { get; set; }

        /// <summary>
        /// Defines the height of the design
        /// </summary>
        public double DesignHeight { get; set; }

        /// <summary>
        /// Gets the horizontal guidelines of the design
        /// </summary>
        public GuidelineCollection HorizontalGuidelines { get; private set; }

        /// <summary>
        /// Gets the vertical guidelines of the design
        /// </summary>
        public GuidelineCollection VerticalGuidelines { get; private set; }

        #endregion

        /// <summary>
        /// Returns a cloned RenderDataCollection by key
        /// </summary>
        /// <param name="key">The key to seek in the RenderDataCollections.</param>
        /// <returns>A clone of the render data collection, or null if none has the key</returns>
        public RenderDataCollection this[string key]
        {
            get
            {
                // This searches from the start and returns a clone of the first collection whose
                // key matches, so the caller can change the result without affecting the design.
                // The result is null when no key matches.
                foreach (RenderDataCollection item in this.Items)
                {
                    if (item.Key == key)
                        return item.Clone();
                }
                return null;
            }
        }

        #region ClassMethods

        /// <summary>
        /// This holds the resolver weakly, so the design does not keep it alive. The getter returns
        /// null once the resolver has been collected.
        /// </summary>
        private WeakReference<IColorResolver> _colorResolver;
        public IColorResolver ColorResolver
        {
            get
            {
                IColorResolver iRes;
                if (_colorResolver.TryGetTarget(out iRes))
                    return iRes;
                else
                    return null;
            }
            set
            {
                // The resolver is pushed down only at assignment time. Collections added
                // afterwards do not receive it.
                _colorResolver = new WeakReference<IColorResolver>(value);
                foreach (var item in Items)
                {
                    if (item != null)
                        item.ColorResolver = value;
                }
            }
        }

        /// <summary>
        /// When no matching theme is found, this returns an empty design rather than null.
        /// </summary>
        public static ControlDesign LoadFromXml(string xmlData, string keyName)
        {
            var ret = new ControlDesign();
            var dict = NineGridParsing.LoadThemeXml(xmlData, keyName);
            if (dict != null)
                ret.CopyFromDictionary(dict);
            return ret;
        }

        /// <summary>
        /// This loads a control design from a file
        /// </summary>
        /// <param name="fileName">The fully qualified path to the file</param>
        /// <returns>A new ControlDesign containing all of the rendering data for this control.</returns>
        public static ControlDesign LoadFrom(string fileName)
        {
            var ret = new ControlDesign();
            var dict = NineGridParsing.LoadTheme(fileName);
            if (dict != null)
                ret.CopyFromDictionary(dict);
            return ret;
        }

        public static ControlDesign LoadFrom(Uri location)
        {
            return ControlDesign.LoadControlDesignFromUri(location);
        }

        /// <summary>
        /// Only the first item with a matching key is copied. If there is none, an empty collection
        /// is returned rather than null.
        /// </summary>
        public static RenderDataCollection LoadFrom(Uri location, string keyName)
        {
            var rdc = new RenderDataCollection();
            var dictionary = NineGridParsing.LoadThemeDictionary(location);
            if (dictionary != null)
            {
                var item = dictionary.Items.FirstOrDefault(i => i.Key == keyName);
                if (item != null)
                    rdc.CopyFromDictionary(item);
            }
            return rdc;
        }

        public static ControlDesign LoadControlDesignFromUri(Uri location)
        {
            var ret = new ControlDesign();
            var dictionary = NineGridParsing.LoadThemeDictionary(location);
            if (dictionary != null)
            {
                ret.CopyFromDictionary(dictionary);
                return ret;
            }
            return ret;
        }

        public static ControlDesign LoadFrom(Stream dataStream, string keyName)
        {
            var ret = new ControlDesign();
            var dictionary = NineGridParsing.LoadTheme(dataStream, keyName);
            if (dictionary != null)
                ret.CopyFromDictionary(dictionary);
            return ret;
        }
        #endregion

    }
}
