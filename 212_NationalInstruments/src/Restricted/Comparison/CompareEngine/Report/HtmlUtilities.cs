using System;
using System.Globalization;
using System.Xml;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.Report.HtmlReport.HtmlElement;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Report
{
    /// <summary>
    /// Contain some static methods to create/get html tags related to compare report.
    /// </summary>
    public static class HtmlUtilities
    {
        /// <summary>
        /// These are class names used in the markup, not user-visible text, so they are kept out of
        /// localization.
        /// </summary>
        private static readonly string ModalImageDialogStyle = "modalImageDialog".NotLocalized();
        private static readonly string ModalIamgeDialogContentStyle = "modalContent".NotLocalized();

        /// <summary>
        /// Create a link element for html.Ex:style sheet or javascript file.
        /// Then write javascript into html in order to do some operations on html tags.
        /// </summary>
        public static void CreateLink(XmlWriter htmlWriter, string hyperlink, string relation, string type, string javaScriptPath)
        {
            htmlWriter.WriteStartElement("link");
            htmlWriter.WriteAttributeString("href", hyperlink);
            htmlWriter.WriteAttributeString("rel", relation);
            htmlWriter.WriteAttributeString("type", type);
            htmlWriter.WriteEndElement();
            // The script tag is written as raw text to get an explicit closing tag. An empty
            // element written by XmlWriter would self-close, and HTML does not accept a
            // self-closed script. Raw text is not escaped, so javaScriptPath must not contain a
            // double quote.
            htmlWriter.WriteRaw(
                string.Format(CultureInfo.InvariantCulture, "<script src=\"{0}\"></script>", javaScriptPath));
        }

        /// <summary>
        /// Create Html file prefix.
        /// </summary>
        public static void CreateHtmlTop(XmlWriter htmlWriter, string resourceFolder)
        {
            // Start Html 
            htmlWriter.WriteRaw(string.Format(CultureInfo.InvariantCulture, "<!DOCTYPE Html>"));

            // Only head is closed in this method. html, body, div, table, tr and td are left open
            // for CreateHtmlFoot, so the two must be called as a pair with the report content
            // written in between.
            htmlWriter.WriteStartElement("html");
            htmlWriter.WriteStartElement("head");
            AddMeta(htmlWriter);

            // Add title
            htmlWriter.WriteStartElement("title");
            htmlWriter.WriteString(LocalizedStrings.HtmlUtilities_LabVIEWCompareReport);
            htmlWriter.WriteEndElement();

            // Both files are expected directly inside resourceFolder.
            var reportStyleFileUri = GetReportStyleFileUri(resourceFolder);
            var javascriptFileUri = GetJavascriptFileUri(resourceFolder);

            CreateLink(htmlWriter, reportStyleFileUri, "stylesheet", "text/css", javascriptFileUri);

            htmlWriter.WriteEndElement(); // head

            htmlWriter.WriteStartElement("body");
            htmlWriter.WriteAttributeString("class", "ReportBody");
            htmlWriter.WriteStartElement("div");
            htmlWriter.WriteAttributeString("align", "center");
            htmlWriter.WriteStartElement("table");
            htmlWriter.WriteStartElement("tr");

            htmlWriter.WriteStartElement("td");
            htmlWriter.WriteAttributeString("align", "left");
        }

        /// <summary>
        /// Construct meta for html file.
        /// </summary>
        public static void AddMeta(XmlWriter htmlWriter)
        {
            htmlWriter.WriteStartElement("meta");
            htmlWriter.WriteAttributeString("http-equiv", "Content-Type");
            htmlWriter.WriteAttributeString("content", "text/html; charset=utf-8");
            htmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Construct the end of html file.
        /// </summary>
        public static void CreateHtmlFoot(XmlWriter htmlWriter, string reportName)
        {
            // Close tag for td (start in CreateHtmlTop())
            htmlWriter.WriteEndElement();

            // Close tag for tr (start in CreateHtmlTop())
            htmlWriter.WriteEndElement();

            // Close tag for table (start in CreateHtmlTop())
            htmlWriter.WriteEndElement();

            // Close tag for div (start in CreateHtmlTop())
            htmlWriter.WriteEndElement();
            // The dialog is written after the content div closes but still inside body, and before
            // the inline script, so its elements already exist when the script runs.
            GenerateImagePopupDialog(htmlWriter);
            htmlWriter.WriteStartElement("script");
            htmlWriter.WriteValue("processImages();");
            htmlWriter.WriteEndElement();

            // Closing tag for the html file
            htmlWriter.WriteEndElement(); // end body
            htmlWriter.WriteEndElement(); // end html
        }

        private static void GenerateImagePopupDialog(XmlWriter htmlWriter)
        {
            // The canvas sits in a content div, which sits in the outer dialog div. The ids are
            // how script finds each one.
            var htmlDiv = new Htmldiv(new HtmlCanvas() { Id = "enlargedImageCanvas" }, ModalIamgeDialogContentStyle)
            {
                Id = "detailImageOwner"
            };

            new Htmldiv(htmlDiv, ModalImageDialogStyle)
            {
                Id = "imageDialog"
            }.CreateHtmlElement(htmlWriter);
        }

        private static string GetReportStyleFileUri(string resourceFolder)
        {
            string fullFilePath = resourceFolder + "/ReportStyle.css";
            return MakeRelativeUri(resourceFolder, fullFilePath).ToString();
        }

        private static string GetJavascriptFileUri(string resourceFolder)
        {
            string fullFilePath = resourceFolder + "/Javascript.js";
            return MakeRelativeUri(resourceFolder, fullFilePath).ToString();
        }

        /// <summary>
        /// resourceFolder must be an absolute path, or new Uri throws UriFormatException. Without a
        /// trailing slash, the folder's last segment counts as a file name: "C:/Out/Res" with
        /// "C:/Out/Res/Javascript.js" gives "Res/Javascript.js".
        /// </summary>
        private static Uri MakeRelativeUri(string resourceFolder, string currentFile)
        {
            var folder = new Uri(resourceFolder);
            var fileTolink = new Uri(currentFile);
            return folder.MakeRelativeUri(fileTolink);
        }
    }
}
