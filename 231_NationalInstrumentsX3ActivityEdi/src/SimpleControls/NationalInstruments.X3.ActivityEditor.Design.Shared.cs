namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Globalization;
    using System.IO;
    using System.Windows;
    using System.Web;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Media;
    using System.Xml;
    using GuidedHelpFramework.Model;
    using X3.Base;
    using static NationalInstruments.X3.Shared.X3Log;

    #endregion

    internal class FontState
    {
        public double FontSize { get; set; }

        public string FontFamilySource { get; set; }

        public string Foreground { get; set; }

        public bool Bold { get; set; }

        public bool Italic { get; set; }

        public bool Underline { get; set; }

        public FlowDirection FlowDirection { get; set; }

        public FontState(FontState fs)
        {
            this.FontSize = fs.FontSize;
            this.FontFamilySource = fs.FontFamilySource;
            this.Foreground = fs.Foreground;
            this.Bold = fs.Bold;
            this.Italic = fs.Italic;
            this.Underline = fs.Underline;
            this.FlowDirection = fs.FlowDirection;
        }

        public FontState(X3LanguageProvider x3LanguageProvider)
        {
            this.FontSize = 12.0;
            this.FontFamilySource = x3LanguageProvider.GetFontFamilyStringWithFallbacks("Verdana");
            this.Foreground = Colors.Black.ToString(CultureInfo.InvariantCulture);
            this.Bold = false;
            this.Italic = false;
            this.Underline = false;
            this.FlowDirection = x3LanguageProvider.FlowDirection;
        }

        public static bool operator !=(FontState x, FontState y)
        {
            return !(x == y);
        }

        public static bool operator ==(FontState x, FontState y)
        {
            if (object.ReferenceEquals(x, y))
            {
                return true;
            }

            if (((object)x == null) || ((object)y == null))
            {
                return false;
            }

            if ((x.FontSize == y.FontSize) &&
                (x.FontFamilySource == y.FontFamilySource) &&
                (x.Foreground == y.Foreground) &&
                (x.Bold == y.Bold) &&
                (x.Italic == y.Italic) &&
                (x.Underline == y.Underline) &&
                (x.FlowDirection == y.FlowDirection))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public override bool Equals(object obj)
        {
            return this == (obj as FontState);
        }

        public bool Equals(FontState rhs)
        {
            return this == rhs;
        }

        public override int GetHashCode()
        {
            int hashCode = 17;

            hashCode = (hashCode * 11) + this.FontSize.GetHashCode();
            hashCode = (hashCode * 11) + this.FontFamilySource.GetHashCode();
            hashCode = (hashCode * 11) + this.Foreground.GetHashCode();
            hashCode = (hashCode * 11) + this.Bold.GetHashCode();
            hashCode = (hashCode * 11) + this.Italic.GetHashCode();
            hashCode = (hashCode * 11) + this.Underline.GetHashCode();
            hashCode = (hashCode * 11) + this.FlowDirection.GetHashCode();

            return hashCode;
        }

        internal static FontState CreateFontState(X3LanguageProvider x3LanguageProvider, Inline inline)
        {
            var fs = new FontState(x3LanguageProvider);

            fs.FontSize = inline.FontSize;

            if (inline.FontFamily != null)
            {
                fs.FontFamilySource = inline.FontFamily.Source;
            }

            if (inline.Foreground is SolidColorBrush)
            {
                fs.Foreground = ((SolidColorBrush)inline.Foreground).Color.ToString(CultureInfo.InvariantCulture);
            }

            FontWeight fontWeight = inline.FontWeight;
            fs.Bold = inline.FontWeight == FontWeights.Bold;

            FontStyle fontStyle = inline.FontStyle;
            fs.Italic = inline.FontStyle == FontStyles.Italic;

            if (inline.TextDecorations != null)
            {
                fs.Underline = (inline.TextDecorations == TextDecorations.Underline);
            }

            if (inline is Run)
            {
                fs.FlowDirection = ((Run)inline).FlowDirection;
            }

            return fs;
        }

        internal static FontState CreateFontState(X3LanguageProvider x3LanguageProvider, RichTextBox RichTextBox)
        {
            var fs = new FontState(x3LanguageProvider);

            fs.FontSize = RichTextBox.FontSize;

            if (RichTextBox.FontFamily != null)
            {
                fs.FontFamilySource = RichTextBox.FontFamily.Source;
            }

            if (RichTextBox.Foreground is SolidColorBrush)
            {
                fs.Foreground = ((SolidColorBrush)RichTextBox.Foreground).Color.ToString(CultureInfo.InvariantCulture);
            }

            FontWeight fontWeight = RichTextBox.FontWeight;
            fs.Bold = RichTextBox.FontWeight == FontWeights.Bold;

            FontStyle fontStyle = RichTextBox.FontStyle;
            fs.Italic = RichTextBox.FontStyle == FontStyles.Italic;

            fs.Underline = false;

            DebugLog.Assert(x3LanguageProvider.FlowDirection == RichTextBox.FlowDirection, "Flow directions don't match?!?!");
            fs.FlowDirection = RichTextBox.FlowDirection;

            return fs;
        }
    }

    /// <summary>
    /// RichTextBoxParser class, which is used by RichTextBox to convert from XML to a FlowDocument.
    /// </summary>
    [PartMetadata("ForRootCatalog", null)]
    [Export]
    public class RichTextBoxParser
    {
        /// <summary>
        /// The schema's URI
        /// </summary>
        public const string SchemaUri = "http://schemas.example/ActivityRichTextBox.xsd";

        /// <summary>
        /// Gets or sets the <see cref="X3LanguageProvider"/>.
        /// </summary>
        [Import]
        public X3LanguageProvider X3LanguageProvider { get; set; }

        public List<Block> Parse(string xml)
        {
            return this.Parse(xml, false);
        }

        /// <summary>
        /// Parses the RichTextBox XML into a FlowDocument.
        /// </summary>
        /// <param name="xml">The XML to parse into a FlowDocument.</param>
        /// <param name="ignoreWhitespace">If true, whitespace will be ignored when parsing the xml.</param>
        public List<Block> Parse(string xml, bool ignoreWhitespace)
        {
            if (xml == null)
            {
                throw new ArgumentNullException("string 'xml' is null");
            }

            if (string.IsNullOrEmpty(xml))
            {
                throw new ArgumentException("string 'xml' is empty");
            }

            try
            {
                using (var stringReader = new StringReader(xml))
                {
                    var XmlReaderSettings = new XmlReaderSettings();
                    XmlReaderSettings.IgnoreWhitespace = ignoreWhitespace;
                    var XmlReader = System.Xml.XmlReader.Create(stringReader, XmlReaderSettings);

                    // collapse weird whitespace that might come before the starting element
                    while (XmlReader.Read() && XmlReader.LocalName.ToUpperInvariant() != RichTextXMLNames.RichTextDocument.ToUpperInvariant())
                    { }

                    List<Block> blockCollection;
                    if (this.TryParseBlockCollection(XmlReader, out blockCollection))
                    {
                        return blockCollection;
                    }
                    else
                    {
                        throw new ArgumentException("string 'xml' is not formatted correctly and cannot be parsed");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ArgumentException("string 'xml' is not formatted correctly, see inner exception", ex);
            }
        }

        /// <summary>
        /// Parses XML passed in from a copy/paste operation
        /// </summary>
        public List<Block> ParseCopyPasteXml(string xml)
        {
            // Do not throw if null or empty. Returning null is valid.
            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }

            try
            {
                using (var stringReader = new StringReader(xml))
                {
                    var XmlReaderSettings = new XmlReaderSettings();
                    XmlReaderSettings.IgnoreWhitespace = true;
                    XmlReaderSettings.IgnoreComments = true;
                    var XmlReader = System.Xml.XmlReader.Create(stringReader, XmlReaderSettings);

                    // collapse weird whitespace that might come before the starting element
                    while (XmlReader.Read() && XmlReader.LocalName.ToUpperInvariant() != RichTextXMLNames.ActivityCopyPaste.ToUpperInvariant())
                    { }

                    List<Block> blockCollection;
                    if (this.TryParseBlockCollection(XmlReader, out blockCollection))
                    {
                        return blockCollection;
                    }
                }
            }
            catch
            {
            }

            return null;
        }

        private void ParseInitialFontState(XmlReader XmlReader, out FontState initialFontState)
        {
            initialFontState = new FontState(this.X3LanguageProvider);

            if (XmlReader.MoveToFirstAttribute())
            {
                do
                {
                    string attributeName = XmlReader.LocalName;
                    if (attributeName.ToUpperInvariant() == RichTextXMLNames.FontSize.ToUpperInvariant())
                    {
                        double fontSize;
                        if (double.TryParse(XmlReader.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out fontSize))
                        {
                            initialFontState.FontSize = fontSize;
                        }
                    }
                    else if (attributeName.ToUpperInvariant() == RichTextXMLNames.FontFamily.ToUpperInvariant())
                    {
                        string fontFamilyName = XmlReader.Value;

                        if (fontFamilyName == "Portable User Interface")
                        {
                            fontFamilyName = "Verdana";
                        }

                        initialFontState.FontFamilySource = this.X3LanguageProvider.GetFontFamilyStringWithFallbacks(fontFamilyName);
                    }
                } while (XmlReader.MoveToNextAttribute());
                XmlReader.MoveToElement();
            }
        }

        private bool TryParseBlockCollection(XmlReader XmlReader, out List<Block> blockCollection)
        {
            blockCollection = new List<Block>();

            FontState initialFontState;
            this.ParseInitialFontState(XmlReader, out initialFontState);

            if (XmlReader.IsEmptyElement == false)
            {
                while (XmlReader.Read())
                {
                    if (XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        if (XmlReader.LocalName.ToUpperInvariant() == RichTextXMLNames.RichTextDocument.ToUpperInvariant() || XmlReader.LocalName.ToUpperInvariant() == RichTextXMLNames.ActivityCopyPaste.ToUpperInvariant())
                        {
                            break;
                        }
                        else
                        {
                            throw new XmlException("unexpected tag: " + XmlReader.Name + " expected: " + RichTextXMLNames.RichTextDocument.ToUpperInvariant());
                        }
                    }
                    else if (XmlReader.NodeType == XmlNodeType.Element)
                    {
                        if (XmlReader.LocalName.ToUpperInvariant() == RichTextXMLNames.Paragraph.ToUpperInvariant())
                        {
                            Paragraph paragraph;
                            if (this.TryParseParagraph(XmlReader, initialFontState, out paragraph))
                            {
                                blockCollection.Add(paragraph);
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private bool TryParseParagraph(XmlReader XmlReader, FontState initialFontState, out Paragraph paragraph)
        {
            paragraph = new Paragraph();

            paragraph.TextAlignment = TextAlignment.Left;

            if (XmlReader.MoveToFirstAttribute())
            {
                do
                {
                    if (XmlReader.LocalName.ToUpperInvariant() == RichTextXMLNames.Align.ToUpperInvariant())
                    {
                        paragraph.TextAlignment = RichTextBoxHelper.ConvertStringToTextAlignment(XmlReader.Value);
                    }
                }
                while (XmlReader.MoveToNextAttribute());

                XmlReader.MoveToElement();
            }

            FontState currentFontState = new FontState(initialFontState);

            List<Inline> inlines;
            if (this.TryParseInlineCollection(XmlReader, initialFontState, currentFontState, out inlines))
            {
                foreach (var inline in inlines)
                {
                    paragraph.Inlines.Add(inline);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool TryParseInlineCollection(XmlReader XmlReader, FontState initialFontState, FontState currentFontState, out List<Inline> inlines)
        {
            inlines = new List<Inline>();

            if (XmlReader.IsEmptyElement == false)
            {
                while (XmlReader.Read())
                {
                    if (XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        var LocalName = XmlReader.LocalName.ToUpperInvariant();

                        if (LocalName == RichTextXMLNames.Font.ToUpperInvariant())
                        {
                            currentFontState.FontFamilySource = initialFontState.FontFamilySource;
                            currentFontState.FontSize = initialFontState.FontSize;
                            currentFontState.Foreground = initialFontState.Foreground;
                        }
                        else if (LocalName == RichTextXMLNames.Bold.ToUpperInvariant())
                        {
                            currentFontState.Bold = false;
                        }
                        else if (LocalName == RichTextXMLNames.Italic.ToUpperInvariant())
                        {
                            currentFontState.Italic = false;
                        }
                        else if (LocalName == RichTextXMLNames.Underline.ToUpperInvariant())
                        {
                            currentFontState.Underline = false;
                        }
                        else if (LocalName == RichTextXMLNames.RTL.ToUpperInvariant() || LocalName == RichTextXMLNames.LTR.ToUpperInvariant())
                        {
                            currentFontState.FlowDirection = initialFontState.FlowDirection;
                        }
                        else
                        {
                            if (LocalName == RichTextXMLNames.Paragraph.ToUpperInvariant() || LocalName == RichTextXMLNames.A.ToUpperInvariant())
                            {
                                break;
                            }

                            throw new XmlException("unknown tag: " + XmlReader.Name + " expected: P, ACTIVITYCOPYPASTE, or A, or B,I,U,FONT");
                        }
                    }
                    else if ((XmlReader.NodeType == XmlNodeType.Text) ||
                             (XmlReader.NodeType == XmlNodeType.SignificantWhitespace) ||
                             (XmlReader.NodeType == XmlNodeType.Whitespace))
                    {
                        inlines.Add(
                            new Run
                            {
                                Text = HttpUtility.HtmlDecode(XmlReader.Value),
                                FontSize = currentFontState.FontSize,
                                FontFamily = new FontFamily(currentFontState.FontFamilySource),
                                FontWeight = currentFontState.Bold ? FontWeights.Bold : FontWeights.Normal,
                                FontStyle = currentFontState.Italic ? FontStyles.Italic : FontStyles.Normal,
                                TextDecorations = currentFontState.Underline ? TextDecorations.Underline : null,
                                Foreground = NationalInstruments.Core.ColorHelpers.ConvertStringToSolidColorBrush(currentFontState.Foreground),
                                FlowDirection = currentFontState.FlowDirection
                            });
                    }
                    else if (XmlReader.NodeType == XmlNodeType.Element)
                    {
                        string LocalName = XmlReader.LocalName.ToUpperInvariant();

                        if (LocalName == RichTextXMLNames.Font.ToUpperInvariant())
                        {
                            if (XmlReader.MoveToFirstAttribute())
                            {
                                do
                                {
                                    string attributeName = XmlReader.LocalName.ToUpperInvariant();
                                    if (attributeName == RichTextXMLNames.Size.ToUpperInvariant())
                                    {
                                        double fontSize;
                                        if (double.TryParse(XmlReader.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out fontSize))
                                        {
                                            currentFontState.FontSize = fontSize;
                                        }
                                    }
                                    else if (attributeName == RichTextXMLNames.Face.ToUpperInvariant())
                                    {
                                        string fontFamilyName = XmlReader.Value;

                                        if (fontFamilyName == "Portable User Interface")
                                        {
                                            fontFamilyName = "Verdana";
                                        }

                                        currentFontState.FontFamilySource = this.X3LanguageProvider.GetFontFamilyStringWithFallbacks(fontFamilyName);
                                    }
                                    else if (attributeName == RichTextXMLNames.Color.ToUpperInvariant())
                                    {
                                        currentFontState.Foreground = XmlReader.Value;
                                    }
                                } while (XmlReader.MoveToNextAttribute());

                                XmlReader.MoveToElement();
                            }
                        }
                        else if (LocalName == RichTextXMLNames.Bold.ToUpperInvariant())
                        {
                            currentFontState.Bold = true;
                        }
                        else if (LocalName == RichTextXMLNames.Italic.ToUpperInvariant())
                        {
                            currentFontState.Italic = true;
                        }
                        else if (LocalName == RichTextXMLNames.Underline.ToUpperInvariant())
                        {
                            currentFontState.Underline = true;
                        }
                        else if (LocalName == RichTextXMLNames.LTR.ToUpperInvariant())
                        {
                            currentFontState.FlowDirection = FlowDirection.LeftToRight;
                        }
                        else if (LocalName == RichTextXMLNames.RTL.ToUpperInvariant())
                        {
                            currentFontState.FlowDirection = FlowDirection.RightToLeft;
                        }

                        else if (LocalName == RichTextXMLNames.Br.ToUpperInvariant())
                        {
                            inlines.Add(new LineBreak());
                        }

                        else if (LocalName == RichTextXMLNames.ButtonText.ToUpperInvariant())
                        {
                            Button button;
                            if (TryParseTextButton(XmlReader, out button))
                            {
                                inlines.Add(RichTextBoxHelper.MakeInlineUIContainerAdorner(button));
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else if (LocalName == RichTextXMLNames.ButtonImage.ToUpperInvariant())
                        {
                            Button button;
                            if (TryParseImageButton(XmlReader, out button))
                            {
                                inlines.Add(RichTextBoxHelper.MakeInlineUIContainerAdorner(button));
                            }
                            else
                            {
                                return false;
                            }
                        }

                        else if (LocalName == RichTextXMLNames.Img.ToUpperInvariant())
                        {
                            Image image;
                            if (TryParseImage(XmlReader, out image))
                            {
                                inlines.Add(RichTextBoxHelper.MakeInlineUIContainerAdorner(image));
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else if (LocalName == RichTextXMLNames.A.ToUpperInvariant())
                        {
                            Hyperlink hyperlink;
                            if (this.TryParseHyperlink(XmlReader, initialFontState, currentFontState, out hyperlink))
                            {
                                inlines.Add(hyperlink);
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private static bool TryParseTextButton(XmlReader XmlReader, out Button button)
        {
            button = new Button();

            if (XmlReader.MoveToFirstAttribute())
            {
                do
                {
                    string attributeName = XmlReader.LocalName.ToUpperInvariant();
                    if (attributeName == RichTextXMLNames.Content.ToUpperInvariant())
                    {
                        button.Content = XmlReader.Value;
                    }
                    else if (attributeName == RichTextXMLNames.FontSize.ToUpperInvariant())
                    {
                        int fontSize;
                        if (int.TryParse(XmlReader.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out fontSize))
                        {
                            button.FontSize = fontSize;
                        }
                    }
                    else if (attributeName == RichTextXMLNames.Width.ToUpperInvariant())
                    {
                        double width;
                        if (double.TryParse(XmlReader.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out width))
                        {
                            button.Width = width;
                        }
                    }
                    else if (attributeName == RichTextXMLNames.Height.ToUpperInvariant())
                    {
                        double height;
                        if (double.TryParse(XmlReader.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out height))
                        {
                            button.Height = height;
                        }
                    }
                    else if (attributeName == RichTextXMLNames.Tag.ToUpperInvariant())
                    {
                        button.Tag = XmlReader.Value;
                    }
                    else if (attributeName == RichTextXMLNames.Action.ToUpperInvariant())
                    {
                        button.Tag = XmlReader.Value;
                    }
                } while (XmlReader.MoveToNextAttribute());

                XmlReader.MoveToElement();
            }

            return true;
        }

        private static bool TryParseImageButton(XmlReader XmlReader, out Button button)
        {
            button = new Button();

            ScrollOverControl scrollOverControl = new ScrollOverControl();
            button.Content = scrollOverControl;

            if (XmlReader.MoveToFirstAttribute())
            {
                do
                {
                    string attributeName = XmlReader.LocalName.ToUpperInvariant();

                    if (attributeName == RichTextXMLNames.Image.ToUpperInvariant())
                    {
                        string imageSource = XmlReader.Value;
                        Image image = new Image();
                        image.Tag = imageSource;
                        scrollOverControl.MainUIElement = image;
                    }
                    else if (attributeName == RichTextXMLNames.ScrollOverImage.ToUpperInvariant())
                    {
                        string imageSource = XmlReader.Value;
                        Image image = new Image();
                        image.Tag = imageSource;
                        scrollOverControl.ScrollOverUIElement = image;
                    }
                    else if (attributeName == RichTextXMLNames.Width.ToUpperInvariant())
                    {
                        double width;
                        if (double.TryParse(XmlReader.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out width))
                        {
                            button.Width = width;
                        }
                    }
                    else if (attributeName == RichTextXMLNames.Height.ToUpperInvariant())
                    {
                        double height;
                        if (double.TryParse(XmlReader.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out height))
                        {
                            button.Height = height;
                        }
                    }
                    else if (attributeName == RichTextXMLNames.Tag.ToUpperInvariant())
                    {
                        button.Tag = XmlReader.Value;
                    }
                    else if (attributeName == RichTextXMLNames.Action.ToUpperInvariant())
                    {
                        button.Tag = XmlReader.Value;
                    }
                } while (XmlReader.MoveToNextAttribute());

                XmlReader.MoveToElement();
            }

            return true;
        }

        private static bool TryParseImage(XmlReader XmlReader, out Image image)
        {
            image = new Image();

            if (XmlReader.MoveToFirstAttribute())
            {
                do
                {
                    string attributeName = XmlReader.LocalName.ToUpperInvariant();

                    if (attributeName == RichTextXMLNames.Src.ToUpperInvariant())
                    {
                        string imageSource = XmlReader.Value;
                        image.Tag = imageSource;
                    }
                    else if (attributeName == RichTextXMLNames.Width.ToUpperInvariant())
                    {
                        double width;
                        if (double.TryParse(XmlReader.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out width))
                        {
                            image.Width = width;
                        }
                    }
                    else if (attributeName == RichTextXMLNames.Height.ToUpperInvariant())
                    {
                        double height;
                        if (double.TryParse(XmlReader.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out height))
                        {
                            image.Height = height;
                        }
                    }
                } while (XmlReader.MoveToNextAttribute());

                XmlReader.MoveToElement();
            }

            return true;
        }

        private bool TryParseHyperlink(XmlReader XmlReader, FontState initialFontState, FontState currentFontState, out Hyperlink hyperlink)
        {
            hyperlink = new Hyperlink();

            if (XmlReader.MoveToFirstAttribute())
            {
                do
                {
                    if (XmlReader.LocalName.ToUpperInvariant() == RichTextXMLNames.Href.ToUpperInvariant())
                    {
                        hyperlink.CommandParameter = "OpenWebsite:" + XmlReader.Value;
                    }
                    else if (XmlReader.LocalName.ToUpperInvariant() == RichTextXMLNames.Action.ToUpperInvariant())
                    {
                        hyperlink.CommandParameter = XmlReader.Value;
                    }
                } while (XmlReader.MoveToNextAttribute());

                XmlReader.MoveToElement();
            }

            if (XmlReader.IsEmptyElement == false)
            {
                List<Inline> inlines;
                if (this.TryParseInlineCollection(XmlReader, initialFontState, currentFontState, out inlines))
                {
                    foreach (var inline in inlines)
                    {
                        hyperlink.Inlines.Add(inline);
                    }
                }
                else
                {
                    return false;
                }
            }

            return true;
        }
    }
}
