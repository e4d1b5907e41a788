using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace NationalInstruments.X3.LauncherService.Tests
{
    /// <summary>
    /// Rich text on the clipboard as the launcher's clipboard request hands it to the app: RTF read into
    /// the app's rich text document.
    /// </summary>
    public class X3RtfParserTests
    {
        private static string Body(string rtf)
        {
            var xml = new X3RtfParser().Parse(rtf);
            return xml.Substring(xml.IndexOf("<RichTextDocument", StringComparison.Ordinal))
                .Replace(" xmlns=\"" + X3RtfParser.SchemaUri + "\"", string.Empty);
        }

        [Fact]
        public void FontsColoursStylesAndParagraphsBecomeTheDocumentsRuns()
        {
            const string rtf = "{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0\\fswiss Arial;}{\\f1\\froman Times New Roman;}}\r\n" +
                               "{\\colortbl ;\\red255\\green0\\blue0;}\r\n" +
                               "\\pard\\qc\\f1\\fs28\\cf1 Title\\par\r\n" +
                               "\\pard\\f0\\fs20 plain {\\b bold} \\i italic\\i0  and \\ul under\\ulnone\\par\r\n}";

            // Bold ends with its group; alignment lands on the paragraph it opens.
            Assert.Equal(
                "<RichTextDocument><p align=\"center\"><font face=\"Times New Roman\" color=\"#ffff0000\" size=\"14\">Title</font></p>" +
                "<p><font face=\"Arial\" size=\"10\">plain </font><font face=\"Arial\" size=\"10\"><b>bold</b></font>" +
                "<font face=\"Arial\" size=\"10\"> </font><font face=\"Arial\" size=\"10\"><i>italic</i></font>" +
                "<font face=\"Arial\" size=\"10\"> and </font><font face=\"Arial\" size=\"10\"><u>under</u></font></p><p /></RichTextDocument>",
                Body(rtf));
        }

        [Theory]
        // \uN with the usual one fallback character: decoded before the tree is read.
        [InlineData("{\\rtf1 caf\\u233?s \\u8364?}", "<RichTextDocument><p><font>cafés €</font></p></RichTextDocument>")]
        // A character outside the basic plane comes as two surrogate escapes.
        [InlineData("{\\rtf1 a\\u-10179?\\u-8704?b}", "<RichTextDocument><p><font>a\U0001F600b</font></p></RichTextDocument>")]
        // Another fallback count: the \u keyword is read in the tree and its fallback characters dropped.
        [InlineData("{\\rtf1\\uc2 x\\u8364??y}", "<RichTextDocument><p><font>x</font><font>€</font><font>y</font></p></RichTextDocument>")]
        // Default font and size from \defchp apply from the next \pard.
        [InlineData("{\\rtf1{\\fonttbl{\\f0 Arial;}{\\f1 Courier New;}}{\\*\\defchp \\f1\\fs18}\\pard text}",
            "<RichTextDocument><p><font face=\"Courier New\" size=\"9\">text</font></p></RichTextDocument>")]
        public void UnicodeAndDefaultFormattingAreRead(string rtf, string expected)
        {
            Assert.Equal(expected, Body(rtf));
        }

        [Fact]
        public void PictureIsScaledToItsDesiredSizeAndEmbedded()
        {
            string hex;
            using (var bitmap = new Bitmap(40, 20))
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                hex = string.Concat(stream.ToArray().Select(b => b.ToString("x2")));
            }

            // 15 twips to a pixel: 300 x 150 twips is 20 x 10 pixels.
            var xml = new X3RtfParser().Parse("{\\rtf1{\\pict\\pngblip\\picwgoal300\\pichgoal150\r\n" + hex + "}}");
            var img = XDocument.Parse(xml).Descendants(XName.Get("img", X3RtfParser.SchemaUri)).Single();
            using (var image = Image.FromStream(new MemoryStream(Convert.FromBase64String((string)img.Attribute("data")))))
            {
                Assert.Equal(new Size(20, 10), image.Size);
            }
        }
    }
}
