using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Net.Sgoliver.NRtfTree.Core;
using Net.Sgoliver.NRtfTree.Util;

namespace NationalInstruments.X3.LauncherService
{
    /// <summary>
    /// X3 Rtf parser
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "TODO")]
    public class X3RtfParser
    {
        /// <summary>
        /// SchemeUri
        /// </summary>
        public const string SchemaUri = "http://www.schemas.example/ActivityRichTextBox.xsd";

        private bool _previousWasUnicode;

        /// <summary>
        /// Holds the first half of a surrogate pair until the next u keyword supplies the second
        /// half; it is then prepended to that character and set back to null.
        /// </summary>
        private string _highSurrogate;

        /// <summary>
        /// Name of the element most recently opened, or empty once any element is closed; alignment
        /// keywords write an attribute only while this is p.
        /// </summary>
        private string _lastTagWritten;
        /// <summary>
        /// Default family and size come from a \*\defchp group and are used for the root attributes
        /// and on pard; the size is in points, kept as a string.
        /// </summary>
        private string _defaultFontFamily;

        private string _defaultFontSize;

        private void WriteStartElement(XmlWriter xmlWriter, string tag)
        {
            xmlWriter.WriteStartElement(tag, SchemaUri);
            _lastTagWritten = tag;
        }

        private void WriteEndElement(XmlWriter xmlWriter)
        {
            xmlWriter.WriteEndElement();
            _lastTagWritten = string.Empty;
        }

        private static string ConvertUnicodeParameter(int value)
        {
            if (value < 0)
            {
                value += 0x10000;
            }
            if (value >= 0xD800 && value <= 0xDFFF)
            {
                return ((char)value).ToString();
            }
            return char.ConvertFromUtf32(value);
        }

        /// <summary>
        /// Rewrites escapes in the raw text, builds the tree, writes the XML into a UTF-16 memory
        /// stream and reads it back as a string. The result has a RichTextDocument root holding at
        /// least one p, even when the input has no top-level group.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "TODO")]
        /// <summary>
        /// Parse method.
        /// </summary>
        /// <returns>Returns RTF converted to XML.</returns>
        public string Parse(string rtfText)
        {
            bool containsUCDefinitions = false;

            containsUCDefinitions = Regex.IsMatch(rtfText, @"\\uc[02-9]");

            if (!containsUCDefinitions)
            {
                rtfText = Regex.Replace(rtfText, @"\\u-?\d{3,5}.", delegate(System.Text.RegularExpressions.Match match)
                                                               {
                                                                   int returnValue;
                                                                   if (
                                                                       int.
                                                                           TryParse(
                                                                               match.Value.Substring(2,
                                                                                                     match.Value.
                                                                                                         Length - 3),
                                                                               out returnValue))
                                                                   {
                                                                       return ConvertUnicodeParameter(returnValue);
                                                                   }
                                                                   return string.Empty;
                                                               });
            }

            // Turns each \'hh hex escape into the character that byte maps to in Encoding.Default,
            // so the tree sees plain text; any exception during conversion drops the escape.
            rtfText = Regex.Replace(rtfText, @"\\\'[0-9a-fA-F]{2}",
                                    delegate(System.Text.RegularExpressions.Match match)
                                    {
                                        try
                                        {
                                            int xx = Convert.ToInt32(match.Value.Substring(2, match.Value.Length - 2),
                                                                     16);

                                            return Encoding.Default.GetString(new byte[] {(byte) xx});
                                        }
// ReSharper disable once EmptyGeneralCatchClause
                                        catch (Exception)
                                        {
                                        }

                                        return string.Empty;
                                    });

            RtfTree rtfTree = new RtfTree();
            rtfTree.LoadRtfText(rtfText);

            RtfTreeNode rootNode = rtfTree.RootNode;

            using (MemoryStream m = new MemoryStream())
            {
                XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
                xmlWriterSettings.Encoding = Encoding.Unicode;


                XmlWriter xmlWriter = XmlWriter.Create(m, xmlWriterSettings);
                // The root and a first p are opened before parsing because the par case always
                // closes the current p and opens the next.
                WriteStartElement(xmlWriter, "RichTextDocument");
                WriteStartElement(xmlWriter, "p");


                if (rootNode.ChildNodes.Count > 0 && rootNode.ChildNodes[0].NodeType == RtfNodeType.Group)
                {
                    ParseNode(xmlWriter, rootNode.ChildNodes[0], rtfTree, null);
                }
                // Closes the last p, then the root; every element ParseNode and its helpers open
                // is closed before they return, so these two are the only ones left.
                WriteEndElement(xmlWriter);
                WriteEndElement(xmlWriter);
                xmlWriter.Flush();
                m.Position = 0;

                using (StreamReader sr = new StreamReader(m))
                {
                    return sr.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Converts one group. Groups without an rtf keyword child are filtered first: a pict group
        /// becomes an image, a \*\defchp group only updates the default fields, and font table,
        /// colour table, stylesheet and other \* groups are dropped with their contents. Remaining
        /// children are handled in order: groups recurse, keywords change attributes or paragraphs,
        /// text becomes runs.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        public void ParseNode(XmlWriter xmlWriter, RtfTreeNode node, RtfTree tree, FontAttributes currentFontAttributes)
        {
            bool defaultsSet = false;

            if (node["rtf"] == null)
            {
                if (node["pict"] != null)
                {
                    ImageNode imageNode = new ImageNode(node);
                    WriteImage(xmlWriter, imageNode);
                    return;
                }
                if (node.ChildNodes.Count >= 2 && node.FirstChild.NodeKey == "*" && node.ChildNodes[1].NodeKey == "defchp")
                {
                    // Only time this would happen is when there is a formatted title
                    foreach (RtfTreeNode defaultFontNode in node.ChildNodes)
                    {
                        if (defaultFontNode.NodeType == RtfNodeType.Keyword)
                        {
                            if (defaultFontNode.NodeKey == "f")
                            {
                                defaultsSet = true;
// ReSharper disable once EmptyGeneralCatchClause
                                try
                                {
                                    _defaultFontFamily = tree.GetFontTable()[defaultFontNode.Parameter];
                                }
                                catch (KeyNotFoundException)
                                {
// this should never happen, the font family will be the
                                    // default (empty string)
                                }
// ReSharper disable once EmptyGeneralCatchClause
                                catch (Exception)
                                {
// this should never happen, the font family will be the
                                    // default (empty string)
                                }
                            }
                            else if (defaultFontNode.NodeKey == "fs")
                            {
                                defaultsSet = true;
                                // fs is in half-points, halved with integer division: fs24 gives
                                // "12", fs23 gives "11".
                                _defaultFontSize = (defaultFontNode.Parameter/2).ToString(CultureInfo.InvariantCulture);
                            }
                        }
                    }
                    return;
                }
                // only some groups are needed
                if (node.FirstChild.NodeKey.StartsWith("fonttbl", StringComparison.Ordinal) || node.FirstChild.NodeKey == "colortbl" || node.FirstChild.NodeKey == "*" || node.FirstChild.NodeKey == "stylesheet")
                {
                    return;
                }
            }

            // Only the top-level call passes null; recursive calls pass a copy, so this builds the
            // starting formatting from the defaults.
            if (currentFontAttributes == null)
            {
                currentFontAttributes = new FontAttributes();
                currentFontAttributes.FontFamily = _defaultFontFamily;
                currentFontAttributes.FontForeground = null;
                currentFontAttributes.FontSize = _defaultFontSize;
                currentFontAttributes.Bolded = false;
                currentFontAttributes.Italicized = false;
                currentFontAttributes.Underlined = false;
            }

            if (defaultsSet)
            {
                currentFontAttributes.FontFamily = _defaultFontFamily;
                currentFontAttributes.FontSize = _defaultFontSize;
            }

            // process all child nodes
            RtfNodeCollection rtfNodeCollection = node.ChildNodes;

            for (int i = 0; i < rtfNodeCollection.Count; i++)
            {
                RtfTreeNode child = rtfNodeCollection[i];
                if (child.NodeType == RtfNodeType.Group)
                {
                    if (child.HasChildNodes())
                    {
                        // The copy gives RTF group scoping: keywords inside braces change only the
                        // copy, so text after the closing brace keeps the outer formatting. Empty
                        // groups are skipped, so the FirstChild checks above never see a group
                        // with no children.
                        FontAttributes fontAttributesCopy = currentFontAttributes.CreateCopy();
                        ParseNode(xmlWriter, child, tree, fontAttributesCopy);
                    }
                }
                else if (child.NodeType == RtfNodeType.Control)
                {
                    // This is the text.
                    WriteRun(xmlWriter, Encoding.Unicode.GetString(new byte[] { (byte)child.Parameter }),
                        currentFontAttributes);
                }
                else if (child.NodeType == RtfNodeType.Keyword)
                {
                    switch (child.NodeKey)
                    {
                        case "pard":
                            // pard restores the default character attributes but leaves
                            // UnicodeSkipCount unchanged.
                            currentFontAttributes.FontFamily = _defaultFontFamily;
                            currentFontAttributes.FontForeground = null;
                            currentFontAttributes.FontSize = _defaultFontSize;
                            currentFontAttributes.Bolded = false;
                            currentFontAttributes.Italicized = false;
                            currentFontAttributes.Underlined = false;
                            break;
                        // Each par closes the open p and opens a new one, so n par keywords yield
                        // n + 1 p elements.
                        case "par":
                            // terminate paragraph
                            WriteEndElement(xmlWriter);
                            // and start a new one
                            WriteStartElement(xmlWriter, "p");
                            break;
                        case "f":
// ReSharper disable once EmptyGeneralCatchClause
                            try
                            {
                                currentFontAttributes.FontFamily = tree.GetFontTable()[child.Parameter];
                            }
                            catch (KeyNotFoundException)
                            {
                            }
// ReSharper disable once EmptyGeneralCatchClause
                            catch (Exception) // this should never happen, the font family will be the default (empty string)
                            {
                            }
                            break;
                        case "cf":
                            // The count comes from the colour table; a failure leaves -1, and then
                            // no colour is set.
                            int colorTableSize = -1;
                            try
                            {
                                colorTableSize = tree.GetColorTable().Count;
                            }
// ReSharper disable once EmptyGeneralCatchClause
                            catch (Exception)
                            {
                            }
                            // Index 0 clears the colour, so no color attribute is written. Indexes
                            // 1 to count - 1 give "#" plus the ARGB value as eight lowercase hex
                            // digits: red 255, green 0, blue 0 at alpha 255 is 0xFFFF0000, written
                            // "#ffff0000". Other indexes keep the previous colour.
                            int colorId = child.Parameter;
                            if (colorId == 0)
                            {
                                currentFontAttributes.FontForeground = null;
                            }
                            else
                            {
                                if (colorId > 0 && colorId < colorTableSize)
                                {
                                    RtfColorTable rtfColorTable = tree.GetColorTable();
                                    Color rtfColor = rtfColorTable[colorId];
                                    string colorString =
                                        "#" + rtfColor.ToArgb().ToString("x8", CultureInfo.InvariantCulture);
                                    currentFontAttributes.FontForeground = colorString;
                                }
                            }
                            break;
                        case "fs":
                            currentFontAttributes.FontSize = (child.Parameter/2).ToString(CultureInfo.InvariantCulture);
                            break;
                        case "b":
                            // \b0 turns bold off; \b alone or with any other parameter turns it
                            // on.
                            if (child.HasParameter && child.Parameter == 0)
                            {
                                currentFontAttributes.Bolded = false;
                            }
                            else
                            {
                                currentFontAttributes.Bolded = true;
                            }
                            break;
                        case "i":
                            if (child.HasParameter && child.Parameter == 0)
                            {
                                currentFontAttributes.Italicized = false;
                            }
                            else
                            {
                                currentFontAttributes.Italicized = true;
                            }
                            break;
                        case "ul":
                            currentFontAttributes.Underlined = true;
                            break;
                        case "ulnone":
                            currentFontAttributes.Underlined = false;
                            break;
                        // XmlWriter accepts attributes only while a start tag is open, so
                        // alignment is written only if the p just opened has no content yet; after
                        // any run or image the recorded tag is empty and the keyword is ignored.
                        case "qc":
                            if (_lastTagWritten == "p")
                            {
                                xmlWriter.WriteAttributeString("align", "center");
                            }
                            break;
                        case "qr":
                            if (_lastTagWritten == "p")
                            {
                                xmlWriter.WriteAttributeString("align", "right");
                            }
                            break;
                        case "qj":
                            if (_lastTagWritten == "p")
                            {
                                xmlWriter.WriteAttributeString("align", "justify");
                            }
                            break;
                        case "u":
                            // Reached when the inline decoding in Parse was skipped, so the
                            // fallback characters are still in the text and are removed by
                            // WriteRun. The first half of a surrogate pair waits for the second.
                            string unicodeText = ConvertUnicodeParameter(child.Parameter);
                            if (char.IsHighSurrogate(unicodeText, 0))
                            {
                                _highSurrogate = unicodeText;
                            }
                            else
                            {
                                // _highSurrogate is null unless a pair is pending, and
                                // concatenating null adds nothing, so a single BMP character is
                                // written as is.
                                WriteRun(xmlWriter, _highSurrogate + unicodeText, currentFontAttributes);
                                _highSurrogate = null;
                            }
                            _previousWasUnicode = true;
                            break;
                        case "uc":
                            // Stored on the current attributes, so the skip count follows group
                            // scoping and is what WriteRun uses to strip fallback characters.
                            currentFontAttributes.UnicodeSkipCount = child.Parameter;
                            break;
                    }
                }
                else if (child.NodeType == RtfNodeType.Word)
                {
                    // This is the text.
                    WriteRun(xmlWriter, child.NodeKey, currentFontAttributes);
                }
            }
        }

        /// <summary>
        /// Writes one text span as a font element with face, color and size attributes when set,
        /// and b, i and u elements nested inside for active styles. Example: bold underlined text
        /// gives font, b, u; formatTagsWritten is 3 and three end calls close them.
        /// </summary>
        private void WriteRun(XmlWriter xmlWriter, string text, FontAttributes fontAttributes)
        {
            if (_previousWasUnicode)
            {
                text = text.Substring(fontAttributes.UnicodeSkipCount, text.Length - fontAttributes.UnicodeSkipCount);
                _previousWasUnicode = false;
            }

            // Empty text writes no element; the flag above has still been cleared.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            int formatTagsWritten = 0;
            WriteStartElement(xmlWriter, "font");
            formatTagsWritten++;

            if (!string.IsNullOrEmpty(fontAttributes.FontFamily))
            {
                xmlWriter.WriteAttributeString("face", fontAttributes.FontFamily);
            }
            if (!string.IsNullOrEmpty(fontAttributes.FontForeground))
            {
                xmlWriter.WriteAttributeString("color", fontAttributes.FontForeground);
            }
            if (!string.IsNullOrEmpty(fontAttributes.FontSize))
            {
                xmlWriter.WriteAttributeString("size", fontAttributes.FontSize);
            }
            if (fontAttributes.Bolded)
            {
                WriteStartElement(xmlWriter, "b");
                formatTagsWritten++;
            }
            if (fontAttributes.Italicized)
            {
                WriteStartElement(xmlWriter, "i");
                formatTagsWritten++;
            }
            if (fontAttributes.Underlined)
            {
                WriteStartElement(xmlWriter, "u");
                formatTagsWritten++;
            }

            xmlWriter.WriteString(text);

            for (int i = 0; i < formatTagsWritten; i++)
            {
                WriteEndElement(xmlWriter);
            }
        }

        /// <summary>
        /// True if any direct child is the pict keyword; nested groups are not searched.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private bool CheckNodeForPictKeyword(RtfNodeCollection nodes)
        {
            foreach (RtfTreeNode node in nodes)
            {
                if (node.NodeType == RtfNodeType.Keyword && node.NodeKey == "pict")
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The first child keyword found in either list decides: rtf or pict allows the group, the
        /// tables, info and generator reject it; a collection with none of them is rejected.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private bool CheckNodesForAllowedGroups(RtfNodeCollection nodes)
        {
            //only process certain nodes
            foreach (RtfTreeNode node in nodes)
            {
                if (node.NodeType == RtfNodeType.Keyword)
                {
                    switch (node.NodeKey)
                    {
                        case "rtf":
                        case "pict":
                            return true;
                        case "colortbl":
                        case "fonttbl":
                        case "info":
                        case "generator":
                            return false;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Scales a picture to its requested size and writes it as an img element whose data
        /// attribute holds base64 PNG bytes.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "TODO")]
        private void WriteImage(XmlWriter xmlWriter, ImageNode imageNode)
        {
            Bitmap bmp = imageNode.Bitmap;
            Size destImageSize;

            // Used only when both desired dimensions are positive. Example: 1500 by 750 twips
            // gives 100 by 50 pixels.
            if (imageNode.DesiredHeight > 0 && imageNode.DesiredWidth > 0)
            {
// 15 twips = 1 pixel
                destImageSize = new Size(imageNode.DesiredWidth/15, imageNode.DesiredHeight/15);
            }
            else
            {
// resort to image size from the bitmap
                destImageSize = bmp.Size;
            }

            // Redrawn only when the bitmap exceeds the target in height or width, then at exactly
            // the target size, so the other dimension may grow: 200 by 40 with a 100 by 50 target
            // becomes 100 by 50.
            if (bmp.Size.Height > destImageSize.Height || bmp.Size.Width > destImageSize.Width)
            {
                Bitmap newBmp = new Bitmap(destImageSize.Width, destImageSize.Height);
                Graphics graphics = Graphics.FromImage(newBmp);
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(bmp, 0, 0, destImageSize.Width, destImageSize.Height);
                graphics.Dispose();
                // After this, bmp is the scaled copy; the final Dispose releases whichever bitmap
                // bmp holds, including the ImageNode's own when no scaling happened.
                bmp.Dispose();
                bmp = newBmp;
            }

            string base64String;

            using (MemoryStream memStream = new MemoryStream())
            {
                bmp.Save(memStream, System.Drawing.Imaging.ImageFormat.Png);
                memStream.Flush();
                memStream.Position = 0;
                // GetBuffer returns the whole internal array, which can be longer than the data,
                // so only Length bytes are encoded.
                base64String = Convert.ToBase64String(memStream.GetBuffer(), 0, (int)memStream.Length);
            }

            if (!string.IsNullOrEmpty(base64String))
            {
                WriteStartElement(xmlWriter, "img");
                xmlWriter.WriteAttributeString("data", base64String);
                WriteEndElement(xmlWriter);
            }

            bmp.Dispose();
        }
    }
}
