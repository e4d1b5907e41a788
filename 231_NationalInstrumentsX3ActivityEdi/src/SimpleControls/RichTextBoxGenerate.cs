/*
 * Serializes WPF flow-document blocks into an HTML-like XML string, with Generate using a
 * RichTextDocument root and CreateActivityCopyPasteXml an ActivityCopyPaste root. Both write into
 * a memory stream and read it back as text. The root first receives default fontsize and
 * fontfamily attributes, chosen as the values most used by the document's runs. Each paragraph
 * then becomes a p element. Within a paragraph, a shared FontState and a list of open tag names
 * track formatting, so font, b, i, u and rtl/ltr elements open and close only where a run differs
 * from what is already open. Embedded buttons and images become buttontext, buttonimage or img
 * elements.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Xml;
using System.Globalization;
using System.ComponentModel.Composition;
using NationalInstruments.X3.Base;
using NationalInstruments.GuidedHelpFramework.Model;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    /// <summary>
    /// Exported through MEF, which also fills the X3LanguageProvider import when the container
    /// builds the instance.
    /// </summary>
    [Export]
    [PartMetadata("ForRootCatalog", null)]
    public class RichTextBoxGenerate
    {
        /// <summary>
        /// Written as the default namespace of the root element, so the unqualified child elements
        /// fall inside it.
        /// </summary>
        public const string SchemaUri = @"http://www.vendor.example/ActivityRichTextDocument.xsd";

        /// <summary>
        /// Must be set before either public method runs, because the default font family is looked
        /// up through it.
        /// </summary>
        [Import]
        public X3LanguageProvider X3LanguageProvider { get; set; }

        #region Public Methods

        /// <summary>
        /// Generates a XML representation of the document contained within the specified BlockCollection.
        /// </summary>
        /// <param name="blockCollection">The BlockCollection to transform to XML.</param>
        /// <returns>The XML representation.</returns>
        public string Generate(BlockCollection blockCollection)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // Default writer settings, so the text read back begins with an XML declaration.
                XmlWriter XmlWriter = XmlWriter.Create(memoryStream);

                XmlWriter.WriteStartElement(RichTextXMLNames.RichTextDocument, SchemaUri);
                VisitBlockCollection(XmlWriter, blockCollection);
                XmlWriter.WriteEndElement();
                
                // Flush pushes buffered output into the stream; without it the read below could
                // return a truncated document.
                XmlWriter.Flush();

                // Rewinds to the start so the reader sees the whole document.
                memoryStream.Position = 0;
                using (StreamReader reader = new StreamReader(memoryStream))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        public string CreateActivityCopyPasteXml(List<Block> blocks)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // Default settings, so the output is formatted exactly like Generate's apart from
                // the root name.
                XmlWriterSettings settings = new XmlWriterSettings();
                
                XmlWriter XmlWriter = XmlWriter.Create(memoryStream, settings);
                XmlWriter.WriteStartElement(RichTextXMLNames.ActivityCopyPaste, SchemaUri);
                VisitBlockCollection(XmlWriter, blocks);
                XmlWriter.WriteEndElement();
                
                XmlWriter.Flush();

                memoryStream.Position = 0;
                using (StreamReader reader = new StreamReader(memoryStream))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        #endregion

        /// <summary>
        /// Paragraphs are the only blocks written; lists, sections, tables and other block types
        /// are dropped silently.
        /// </summary>
        private void VisitBlockCollection(XmlWriter XmlWriter, IEnumerable<Block> blockCollection)
        {
            // Writes attributes onto the root element, so it must run before any child element is
            // written.
            FontState initialFontState = WriteInitialFontState(XmlWriter, blockCollection);
            Paragraph paragraph;
            foreach (Block block in blockCollection)
            {
                paragraph = block as Paragraph;
                if (paragraph != null)
                {
                    VisitParagraph(XmlWriter, initialFontState, paragraph);
                }
            }
        }

        /// <summary>
        /// Counts how many Run inlines use each font size and each font family source, then writes
        /// the most used of each as the root defaults. The defaults 12 and Verdana are seeded with
        /// count 0, so a document with no runs falls back to them. Aggregate keeps b on a tie, so
        /// the entry enumerated later wins. For example, a single run at size 10 gives {12:0,
        /// 10:1}, so the default is 10. Runs at 12 and at 14, one each, give {12:1, 14:1}, so the
        /// default is 14.
        /// </summary>
        private FontState WriteInitialFontState(XmlWriter XmlWriter, IEnumerable<Block> blockCollection)
        {
            Dictionary<double, int> fontSizes = new Dictionary<double, int>();
            fontSizes.Add(12,0);
            Dictionary<string, int> fontFamilies = new Dictionary<string, int>();
            // The seed key is the full fallback string, so it only merges with a run's count when
            // FontFamily.Source is identical to it.
            fontFamilies.Add( X3LanguageProvider.GetFontFamilyStringWithFallbacks("Verdana"), 0);

            double fontSizeTemp;
            string fontFamilySourceTemp;
            // Blocks that are not paragraphs are skipped, as in VisitBlockCollection.
            foreach (Paragraph paragraph in blockCollection.OfType<Paragraph>())
            {
                foreach (Inline inline in paragraph.Inlines)
                {
                    // Only direct Run children are counted; text inside hyperlinks never
                    // influences the defaults.
                    if (inline is Run)
                    {
                        fontSizeTemp = ((Run)(inline)).FontSize;
                        if (fontSizes.ContainsKey(fontSizeTemp))
                        {
                            fontSizes[fontSizeTemp]++;
                        }
                        else
                        {
                            fontSizes.Add(fontSizeTemp, 1);
                        }

                        // Runs without a FontFamily add to the size count but not to the family
                        // count.
                        if (((Run)(inline)).FontFamily != null)
                        {
                            fontFamilySourceTemp = ((Run)(inline)).FontFamily.Source;
                            if (fontFamilies.ContainsKey(fontFamilySourceTemp))
                            {
                                fontFamilies[fontFamilySourceTemp]++;
                            }
                            else
                            {
                                fontFamilies.Add(fontFamilySourceTemp, 1);
                            }
                        }
                    }
                }
            }

            FontState fontState = new FontState(X3LanguageProvider);

            // Write out the font size.
            fontState.FontSize = fontSizes.Aggregate((a, b) => a.Value > b.Value ? a : b).Key;
            // Invariant culture keeps a dot decimal separator whatever the locale, so 10.5 is
            // written as "10.5".
            XmlWriter.WriteAttributeString(RichTextXMLNames.FontSize, fontState.FontSize.ToString(CultureInfo.InvariantCulture));

            // Write out the font family.
            string fontFamilyName = fontFamilies.Aggregate((a, b) => a.Value > b.Value ? a : b).Key;
            fontState.FontFamilySource = fontFamilyName;
            // The attribute gets only the primary family name, while the FontState keeps the full
            // source string, because later comparisons are made against each run's
            // FontFamily.Source.
            XmlWriter.WriteAttributeString(RichTextXMLNames.FontFamily, X3LanguageProvider.GetPrimaryFontFamilyString(fontFamilyName));

            return fontState;
        }

        private void VisitParagraph(XmlWriter XmlWriter, FontState initialFontState, Paragraph paragraph)
        {
            XmlWriter.WriteStartElement(RichTextXMLNames.Paragraph);
            // Default alignment is left, don't need to store it. 
            if(paragraph.TextAlignment != TextAlignment.Left)
                XmlWriter.WriteAttributeString(RichTextXMLNames.Align, RichTextBoxHelper.TextAlignmentToString(paragraph.TextAlignment));
            
            // Additional text formatting is specified by proprietary XML tags.
            WriteInlines(XmlWriter, initialFontState, paragraph.Inlines, paragraph);
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes one paragraph's inlines while tracking the formatting elements currently open.
        /// currentTags lists their names in opening order and is changed by VisitInline. Line
        /// breaks and embedded UI elements are written inside whatever formatting elements are open
        /// at that point. All formatting left open is closed at the end, so no element spans two
        /// paragraphs.
        /// </summary>
        private void WriteInlines(XmlWriter XmlWriter, FontState initialFontState, InlineCollection inlineCollection, Paragraph paragraph)
        {
            // Each paragraph starts again from a copy of the document defaults.
            FontState currentFontState = new FontState(initialFontState);
            List<string> currentTags = new List<string>();

            foreach(Inline inline in inlineCollection)
            {
                if(inline is InlineUIContainer)
                {
                    VisitInlineUIContainer(XmlWriter, (InlineUIContainer)inline);
                }
                else if(inline is LineBreak)
                {
                    WriteLineBreak(XmlWriter);
                }
                else if(inline is Hyperlink)
                {
                    VisitHyperlink(XmlWriter, initialFontState, ref currentFontState, currentTags, (Hyperlink)inline);
                }
                else if(inline is Run)
                {
                    VisitRun(XmlWriter, initialFontState, ref currentFontState, currentTags, (Run)inline);
                }
                else
                {
                    // Any other inline type ends the whole serialization with this exception,
                    // including Span subclasses such as Bold, Italic and Underline.
                    throw new ArgumentException("Don't think anything can hit this... YET bum bum buhhhhh");
                }
            }
            // Only the count matters: each WriteEndElement closes the innermost open element.
            for(int i = currentTags.Count-1; i >= 0; i--)
            {
                XmlWriter.WriteEndElement();
            }
        }

        private void VisitRun(XmlWriter XmlWriter, FontState initialFontState, ref FontState currentFontState, List<string> currentTags, Run run)
        {
            VisitInline(XmlWriter, initialFontState, ref currentFontState, currentTags, run);
        }

        private void VisitHyperlink(XmlWriter XmlWriter, FontState initialFontState, ref FontState currentFontState, List<string> currentTags, Hyperlink hyperlink)
        {
            VisitInline(XmlWriter, initialFontState, ref currentFontState, currentTags, hyperlink);
        }

        /// <summary>
        /// Writes one run's text, or one hyperlink's first run, after adjusting the open formatting
        /// elements to match it. A new ordered tag list is built from the open one: tags whose
        /// property changed are removed, and newly switched-on tags are appended. Tags that keep
        /// the same position, counted from the outermost, stay open. The rest of the old list is
        /// closed and the rest of the new list is opened. For example, with [b, i] open and a run
        /// that is italic but no longer bold, the new list is [i]; position 0 differs (i against
        /// b), so both elements close and i reopens.
        /// </summary>
        private void VisitInline(XmlWriter XmlWriter, FontState initialFontState, ref FontState currentFontState, List<string> currentTags, Inline inline)
        {
            // Get the run, potentially unwrapping a hyperlink.
            Run run = null;
            Hyperlink hyperlink = null;
            if(inline is Run)
            {
                run = (Run)inline;
            }
            else if(inline is Hyperlink && ((Hyperlink)inline).Inlines.FirstInline is Run)
            {
                hyperlink = (Hyperlink)inline;
                run = (Run)hyperlink.Inlines.FirstInline;
            }
            if(run == null)
            {
                throw new ArgumentException("Must pass in a Run or a Hyperlink with a single run as child 0.");
            }
            // A hyperlink's runs after the first are never read; only FirstInline's text is
            // written.
            if(run.Text == null)
            {
                throw new ArgumentException("Run.text must not be null.");
            }
            // The text is HTML-encoded here and then escaped again by WriteString, so '<' is
            // stored as &amp;lt;.
            string html = HttpUtility.HtmlEncode(run.Text);
            // Only runs made entirely of whitespace get their spaces turned into &nbsp;, and each
            // tab into three of them, so " a " keeps its plain spaces and a lone " " becomes
            // &nbsp;.
            if(string.IsNullOrWhiteSpace(html))
            {
                html = html.Replace(" ","&nbsp;");
                html = html.Replace("\t","&nbsp;&nbsp;&nbsp;");
            }
            
            // Create a representation of this run's relevant font formatting.
            FontState runState = FontState.CreateFontState(X3LanguageProvider, run);

            // When the run matches the current state, the open elements stay as they are and the
            // text goes straight into them.
            if(runState != currentFontState)
            {
                List<string> formattingXmlFootPrint = new List<string>();
                List<string> newFormattingFootPrint = new List<string>();
                foreach(string tag in currentTags)
                {
                    // formattingXmlFootPrint holds the open tags innermost first, for closing;
                    // newFormattingFootPrint holds them outermost first, in opening order.
                    formattingXmlFootPrint.Insert(0, tag);
                    newFormattingFootPrint.Add(tag);
                }

                if( runState.FontSize != currentFontState.FontSize
                 || runState.Foreground != currentFontState.Foreground
                 || runState.FontFamilySource != currentFontState.FontFamilySource)
                {
                    // Any change of size, color or family drops the open font element, even if
                    // only one of them changed.
                    newFormattingFootPrint.Remove(RichTextXMLNames.Font);
                    if( runState.FontSize != initialFontState.FontSize
                     || runState.Foreground != initialFontState.Foreground
                     || runState.FontFamilySource != initialFontState.FontFamilySource)
                    {
                        // The "NewFont" marker never equals "font", so the position match below
                        // can never keep an old font element open. That forces a reopen with the
                        // new attributes, and none is opened when the run is back at the document
                        // defaults.
                        newFormattingFootPrint.Add("NewFont");
                    }
                }

                if(runState.Bold != currentFontState.Bold)
                {
                    if(runState.Bold)
                    {
                        newFormattingFootPrint.Add(RichTextXMLNames.Bold);
                    }
                    else
                    {
                        newFormattingFootPrint.Remove(RichTextXMLNames.Bold);
                    }
                }
                if(runState.Italic != currentFontState.Italic)
                {
                    if(runState.Italic)
                    {
                        newFormattingFootPrint.Add(RichTextXMLNames.Italic);
                    }
                    else
                    {
                        newFormattingFootPrint.Remove(RichTextXMLNames.Italic);
                    }
                }
                if(runState.Underline != currentFontState.Underline)
                {
                    if(runState.Underline)
                    {
                        newFormattingFootPrint.Add(RichTextXMLNames.Underline);
                    }
                    else
                    {
                        newFormattingFootPrint.Remove(RichTextXMLNames.Underline);
                    }
                }
                if(runState.FlowDirection != currentFontState.FlowDirection)
                {
                    // Direction tags are relative to the document's direction: in a right-to-left
                    // document, left-to-right runs get ltr; otherwise right-to-left runs get rtl.
                    if(initialFontState.FlowDirection == FlowDirection.RightToLeft)
                    {
                        if(runState.FlowDirection == FlowDirection.RightToLeft)
                        {
                            newFormattingFootPrint.Remove(RichTextXMLNames.LTR);
                        }
                        else
                        {
                            newFormattingFootPrint.Add(RichTextXMLNames.LTR);
                        }
                    }
                    else
                    {
                        if(runState.FlowDirection == FlowDirection.LeftToRight)
                        {
                            newFormattingFootPrint.Remove(RichTextXMLNames.RTL);
                        }
                        else
                        {
                            newFormattingFootPrint.Add(RichTextXMLNames.RTL);
                        }
                    }
                }

                // The marker is stored back as "font", so a later run's font change finds and
                // removes it by that name.
                currentTags.Clear();
                foreach(string tag in newFormattingFootPrint)
                {
                    if(tag == "NewFont")
                    {
                        currentTags.Add(RichTextXMLNames.Font);
                    }
                    else
                    {
                        currentTags.Add(tag);
                    }
                }

                List<string> closedTags = new List<string>();
                
                // Compares the i-th new tag with the i-th old tag counted from the outermost,
                // stopping when the old list runs out. Matches are collected into closedTags but
                // actually stay open.
                for(int i = 0; i < newFormattingFootPrint.Count; i++)
                {
                    int j = formattingXmlFootPrint.Count - i - 1;
                    if(j < 0)
                    {
                        break;
                    }
                    if(newFormattingFootPrint[i] == formattingXmlFootPrint[j])
                    {
                        closedTags.Add(newFormattingFootPrint[i]);
                    }
                }

                    foreach(string tag in closedTags)
                    {
                        newFormattingFootPrint.Remove(tag);
                        formattingXmlFootPrint.Remove(tag);
                    }

                    // Closes as many elements as old tags remain; the names are not used.
                    foreach(string tag in formattingXmlFootPrint)
                    {
                            XmlWriter.WriteEndElement();
                    }
                    

                    foreach(string tag in newFormattingFootPrint)
                    {
                        if(tag == "NewFont")
                        {
                            XmlWriter.WriteStartElement(RichTextXMLNames.Font);

                            // Only the properties that differ from the defaults become attributes.
                            // With defaults 12 and Verdana, a 14-point Verdana run in the default
                            // color gives <font size="14">.
                            if(runState.FontSize != initialFontState.FontSize)
                            {
                                XmlWriter.WriteAttributeString(RichTextXMLNames.Size, run.FontSize.ToString(CultureInfo.InvariantCulture));
                            }
                            if(runState.FontFamilySource != initialFontState.FontFamilySource)
                            {
                                XmlWriter.WriteAttributeString(RichTextXMLNames.Face, NationalInstruments.X3.Base.X3LanguageProvider.GetPrimaryFontFamilyString(run.FontFamily.Source));
                            }
                            if (runState.Foreground != initialFontState.Foreground)
                            {
                                // The foreground has to be a SolidColorBrush here, or the cast
                                // throws.
                                XmlWriter.WriteAttributeString(RichTextXMLNames.Color, NationalInstruments.Core.ColorHelpers.ColorToWebHex(((SolidColorBrush)run.Foreground).Color));
                            }
                        }
                        else
                        {
                            XmlWriter.WriteStartElement(tag);
                        }
                    }
            }

            if(hyperlink == null)
            {
                XmlWriter.WriteString(html);
            }
            else
            {
                XmlWriter.WriteStartElement(RichTextXMLNames.A);
                // Only a string command parameter is stored, as the action attribute.
                if(hyperlink.CommandParameter != null && hyperlink.CommandParameter is string)
                {
                    XmlWriter.WriteAttributeString(RichTextXMLNames.Action, (string)hyperlink.CommandParameter);
                }
                
                XmlWriter.WriteString(html);
                XmlWriter.WriteEndElement();
            }
            // Becomes the state the next inline in this paragraph is compared against.
            currentFontState = runState;
        }

        private static void WriteLineBreak(XmlWriter XmlWriter)
        {
            // An element with no content is written in its short form, <br />.
            XmlWriter.WriteStartElement(RichTextXMLNames.Br);
            XmlWriter.WriteEndElement();
        }

        private static void VisitInlineUIContainer(XmlWriter XmlWriter, InlineUIContainer inlineUIContainer)
        {
            VisitUIElement(XmlWriter, inlineUIContainer.Child);
        }

        /// <summary>
        /// Only an AdornerParent wrapping a Button or an Image is accepted; any other child aborts
        /// the whole serialization.
        /// </summary>
        private static void VisitUIElement(XmlWriter XmlWriter, UIElement UIElement)
        {
            if(UIElement is AdornerParent && ((AdornerParent)UIElement).AdornedElement is Button)
            {
                VisitButton(XmlWriter, (Button)((AdornerParent)UIElement).AdornedElement);
        }
            else if(UIElement is AdornerParent && ((AdornerParent)UIElement).AdornedElement is Image)
            {
                VisitImage(XmlWriter, (Image)((AdornerParent)UIElement).AdornedElement);
            }
            else
            {
                throw new ArgumentException("Only buttons, images(Image Grid) are allowed inside RichTextBox InlineUIContainers for now.");
            }
        }

        private static void VisitImage(XmlWriter XmlWriter, Image image)
        {
            XmlWriter.WriteStartElement(RichTextXMLNames.Img);

            // The media path is read from the image's Tag; an image without a string Tag gets no
            // src attribute.
            string mediaPath = image.Tag as string;
            if (mediaPath != null)
            {
                XmlWriter.WriteAttributeString(RichTextXMLNames.Src, mediaPath);
            }

            // Size is stored only when both dimensions are nonzero, so an image not yet laid out
            // is written without width or height.
            if(image.ActualWidth != 0.0 && image.ActualHeight != 0.0)
            {
                XmlWriter.WriteAttributeString(RichTextXMLNames.Width, image.ActualWidth.ToString(CultureInfo.InvariantCulture));
                XmlWriter.WriteAttributeString(RichTextXMLNames.Height, image.ActualHeight.ToString(CultureInfo.InvariantCulture));
            }

            XmlWriter.WriteEndElement();
        }

        private static void VisitButton(XmlWriter XmlWriter, Button button)
        {
            // A button with text content, or none (a stored text button without content), saves
            // its font size. A ScrollOverControl saves its image paths. Any other content aborts
            // the save.
            if(button.Content is String || button.Content == null)
                {
                XmlWriter.WriteStartElement(RichTextXMLNames.ButtonText);
                // Null content is written as an empty content attribute.
                XmlWriter.WriteAttributeString(RichTextXMLNames.Content, (string)button.Content);
                XmlWriter.WriteAttributeString(RichTextXMLNames.FontSize, button.FontSize.ToString(CultureInfo.InvariantCulture));
                }
            else if(button.Content is ScrollOverControl)
            {
                XmlWriter.WriteStartElement(RichTextXMLNames.ButtonImage);
                ScrollOverControl scrollOverControl = (ScrollOverControl)button.Content;
                // The main element is assumed to be an Image; its Tag holds the media path.
                object mainImagemediaPath = ((Image)scrollOverControl.MainUIElement).Tag;
                if (mainImagemediaPath is string)
                {
                    XmlWriter.WriteAttributeString(RichTextXMLNames.Image, (String)mainImagemediaPath);
                }

                // The scroll-over image is optional and is written only when it is an Image with a
                // string Tag.
                if (scrollOverControl.ScrollOverUIElement is Image)
                {
                    object scrollOverImagemediaPath = ((Image)scrollOverControl.ScrollOverUIElement).Tag;
                    if (scrollOverImagemediaPath is string)
                    {
                        XmlWriter.WriteAttributeString(RichTextXMLNames.ScrollOverImage, (String)scrollOverImagemediaPath);
                    }
                }
            }
            else
            {
                throw new ArgumentException("Only text or ScrollOverControl content is allowed inside RichTextBox buttons.");
            }

            // As with images, size is kept only for a button that has nonzero actual dimensions.
            if(button.ActualWidth != 0.0 && button.ActualHeight != 0.0)
            {
                XmlWriter.WriteAttributeString(RichTextXMLNames.Width, button.ActualWidth.ToString(CultureInfo.InvariantCulture));
                XmlWriter.WriteAttributeString(RichTextXMLNames.Height, button.ActualHeight.ToString(CultureInfo.InvariantCulture));
            }

            if(button.Tag != null)
            {
                // Any non-null Tag is stored as the action, in its ToString form.
                XmlWriter.WriteAttributeString(RichTextXMLNames.Action, button.Tag.ToString());
            }
            XmlWriter.WriteEndElement();
        }
    }
}
