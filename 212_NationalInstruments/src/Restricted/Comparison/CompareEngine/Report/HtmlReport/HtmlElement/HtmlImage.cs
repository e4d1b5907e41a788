using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.Comparison.CompareEngine.Report.HtmlReport.HtmlElement;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Report.HtmlReport.HtmlElement
{
    /// <summary>
    /// A class to represent HTML <c>Image</c> elements.
    /// </summary>
    public class HtmlImage : IHtmlElement
    {
        /// <summary>
        /// Extra img attributes, written after src and alt. Null means none.
        /// </summary>
        private readonly IDictionary<string, string> _attributesAndValues;

        #region Property

        /// <summary>
        /// Gets/sets the style of the image.
        /// </summary>
        public string Style { get; set; }

        /// <inheritdoc/>
        public void CreateHtmlElement(XmlWriter htmlWriter)
        {
            htmlWriter.WriteStartElement("img");
            if (!string.IsNullOrEmpty(Style))
            {
                htmlWriter.WriteAttributeString("class", Style);
            }

            //PNGs are built at a subdirectory of the main report directory (same name as the report with _files at the end). 
            //Assume that images will be under the same subdirectory and just use the file name.
            // If the main directory is moved, the images will just want to live under the report dir with the same name as the initial report had.
            string parentDirOfImage = Uri.UnescapeDataString(ImageUrl.Segments.ElementAt(ImageUrl.Segments.Length - 2));
            // ImageUrl must have at least two segments. For example, …/Report_files/diff%201.png
            // gives the folder segment "Report_files/" and the file name "diff 1.png" after
            // unescaping.
            string fileName = Uri.UnescapeDataString(ImageUrl.Segments.Last());
            htmlWriter.WriteAttributeString("src", string.Empty, NationalInstruments.Core.IO.LongPath.Combine(parentDirOfImage, fileName));
            // alt is always written empty, before the caller's attributes. A dictionary key equal
            // to src, alt or class writes that attribute a second time.
            htmlWriter.WriteAttributeString("alt", string.Empty, string.Empty);
            if (_attributesAndValues != null)
            {
                foreach (KeyValuePair<string, string> pair in _attributesAndValues)
                {
                    htmlWriter.WriteAttributeString(pair.Key, string.Empty, pair.Value);
                }
            }

            htmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Get/sets the URL of the image.
        /// </summary>
        public Uri ImageUrl { get; set; }

        #endregion Property

        #region Constructor

        /// <summary>
        /// Constructs <see cref="HtmlImage"/>.
        /// </summary>
        public HtmlImage(Uri imageUrl) : this(imageUrl, string.Empty, null)
        {
        }

        /// <summary>
        /// Constructs <see cref="HtmlImage"/>.
        /// </summary>
        public HtmlImage(Uri imageUrl, string style) : this(imageUrl, style, null)
        {
        }

        /// <summary>
        /// Constructs <see cref="HtmlImage"/>.
        /// </summary>
        /// <param name="attributesAndValues">
        /// Can be null.
        /// Specific HTML properties, such as width and height, for this image.
        /// The HTML attribute keys are found as the key in the dictionary:
        /// https://www.w3schools.com/tags/tag_img.asp
        /// </param>
        public HtmlImage(Uri imageUrl, string style, IDictionary<string, string> attributesAndValues)
        {
            ImageUrl = imageUrl;
            Style = style;
            _attributesAndValues = attributesAndValues;
        }

        #endregion Constructor
    }
}
