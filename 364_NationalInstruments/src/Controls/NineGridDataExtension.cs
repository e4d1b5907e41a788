using System;
using System.Windows;
using System.Windows.Markup;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Defines a markup extension that denotes the markup as using nine grid data.
    /// </summary>
    [MarkupExtensionReturnType(typeof(RenderDataCollection))]
    public class NineGridDataExtension : MarkupExtension
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NineGridDataExtension"/> class.
        /// </summary>
        public NineGridDataExtension()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NineGridDataExtension"/> class.
        /// </summary>
        public NineGridDataExtension(string source)
        {
            Source = source;
        }

        /// <summary>
        /// Gets or sets the source.
        /// </summary>
        /// <value>The source.</value>
        public string Source
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the render theme.
        /// </summary>
        /// <value>The render theme.</value>
        public ControlDesign RenderTheme
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the render theme key.
        /// </summary>
        /// <value>The render theme key.</value>
        public string RenderThemeKey
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the left guideline.
        /// </summary>
        /// <value>The left guideline.</value>
        public string LeftGuideline
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the right guideline.
        /// </summary>
        /// <value>The right guideline.</value>
        public string RightGuideline
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the top guideline.
        /// </summary>
        /// <value>The top guideline.</value>
        public string TopGuideline
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the bottom guideline.
        /// </summary>
        /// <value>The bottom guideline.</value>
        public string BottomGuideline
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the horizontal alignment.
        /// </summary>
        /// <value>The horizontal alignment.</value>
        public string HorizontalAlignment
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the vertical alignment.
        /// </summary>
        /// <value>The vertical alignment.</value>
        public string VerticalAlignment
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the stretch.
        /// </summary>
        /// <value>The stretch.</value>
        public string Stretch
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the margin.
        /// </summary>
        /// <value>The margin.</value>
        public string Margin
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the left position mode.
        /// </summary>
        /// <value>The left position mode.</value>
        public string LeftPositionMode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the top position mode.
        /// </summary>
        /// <value>The top position mode.</value>
        public string TopPositionMode
        {
            get;
            set;
        }

        /// <summary>
        /// Calls the provide value on the specified object at IServiceProvider.
        /// </summary>
        /// <param name="serviceProvider">The service provider.</param>
        /// <returns></returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // A render theme takes priority over Source and every override property. Its entry is
            // returned without calling InitializeRenderData.
            if (RenderTheme != null)
            {
                return RenderTheme[RenderThemeKey];
            }

            RenderDataCollection renderData = null;
            // A null Source is not well formed, so it falls through to the later null check.
            if (Uri.IsWellFormedUriString(Source, UriKind.RelativeOrAbsolute))
            {
                //Parse out the uri and key
                var uri = NineGridParsing.ParseUriAndKey(Source, out var key);

                //First, try it as if it were a render data collection
                if (uri != null)
                {
                    // A null uri leaves renderData null, so the guideline-document fallback below
                    // does not run and an empty collection is returned.
                    renderData = RenderDataCollection.LoadFrom(uri, key);
                }

                //Second, check if this is a guideline document
                if (renderData != null && renderData.Count == 0)
                {
                    // Tried only when the load succeeded but produced no items. That case is
                    // treated as a guideline document at the same location.
                    renderData = ControlDesign.LoadFrom(uri, key);
                }
            }
            else if (Source != null)
            {
                //This is a string bind to load from the XML in the binding
                var xml = Source.Substring(9, Source.Length - 12);
                // Source is assumed to have a 9-character prefix and a 3-character suffix around
                // the XML. A Source shorter than 12 characters makes Substring throw.
                renderData = RenderDataCollection.LoadFromXml(xml, null);
            }

            // Falling back to an empty collection means the markup never produces null.
            if (renderData == null)
            {
                renderData = new RenderDataCollection();
            }

            //Finally, initialize the render data (if needed - allow default values not to be overwritten)
            InitializeRenderData(renderData);
            // Each call returns the collection it loaded or created, after the overrides below
            // have been applied.
            return (renderData);
        }

        /// <summary>
        /// Only the properties that are set overwrite values on each item. Unset ones leave the
        /// loaded values as they are.
        /// </summary>
        private void InitializeRenderData(RenderDataCollection collection)
        {
            foreach (var renderData in collection)
            {
                if (renderData == null)
                {
                    // Null entries are skipped instead of stopping the loop.
                    continue;
                }

                //Set the left guideline if available.
                if (!string.IsNullOrEmpty(LeftGuideline))
                {
                    renderData.LeftGuideline = LeftGuideline;
                }

                //Set the right guideline if available.
                if (!string.IsNullOrEmpty(RightGuideline))
                {
                    renderData.RightGuideline = RightGuideline;
                }

                //Set the top guideline if available.
                if (!string.IsNullOrEmpty(TopGuideline))
                {
                    renderData.TopGuideline = TopGuideline;
                }

                //Set the bottom guideline if available.
                if (!string.IsNullOrEmpty(BottomGuideline))
                {
                    renderData.BottomGuideline = BottomGuideline;
                }

                //Set the horizontal alignment.
                if (!string.IsNullOrEmpty(HorizontalAlignment))
                {
                    // Enum.Parse is case-sensitive here and throws on an unknown name. So a typo
                    // in markup fails when the value is provided, not silently.
                    renderData.HorizontalAlignment = (System.Windows.HorizontalAlignment) Enum.Parse(typeof(System.Windows.HorizontalAlignment), HorizontalAlignment);
                }

                //Set the vertical alignment.
                if (!string.IsNullOrEmpty(VerticalAlignment))
                {
                    renderData.VerticalAlignment = (System.Windows.VerticalAlignment) Enum.Parse(typeof(System.Windows.VerticalAlignment), VerticalAlignment);
                }

                //Set the stretch if available.
                if (!string.IsNullOrEmpty(Stretch) && renderData is NineGridData)
                {
                    ((NineGridData) renderData).Stretch = (System.Windows.Media.Stretch) Enum.Parse(typeof(System.Windows.Media.Stretch), Stretch);
                }

                //Set the left position mode if available.
                if (!string.IsNullOrEmpty(LeftPositionMode))
                {
                    // Like the alignments, an unknown name throws. An empty string counts as not
                    // set.
                    renderData.LeftPositionMode = (GuidelineItemPositionMode) Enum.Parse(typeof(GuidelineItemPositionMode), LeftPositionMode);
                }

                //Set the top position mode if available.
                if (!string.IsNullOrEmpty(TopPositionMode))
                {
                    renderData.TopPositionMode = (GuidelineItemPositionMode) Enum.Parse(typeof(GuidelineItemPositionMode), TopPositionMode);
                }

                //Set the margin if available.
                if (Margin != null)
                {
                    // Unlike the other properties, only null is checked here. An empty Margin
                    // string is still passed to the converter.
                    ThicknessConverter tc = new ThicknessConverter();
                    // Invariant parsing accepts one, two or four values. For example, "1,2" gives
                    // Left=1, Top=2, Right=1, Bottom=2.
                    renderData.Margin = (Thickness) tc.ConvertFromInvariantString(Margin);
                }
            }
        }
    }
}
