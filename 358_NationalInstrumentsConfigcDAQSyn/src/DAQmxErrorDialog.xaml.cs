/*
 * Shows a DAQmx error in a window. The title carries the error code, and a rich text box shows the
 * error description followed by the error report text. The report text loses any leading <append>
 * marker and is split into normal and bold sections around <B>...</B> tags. Those sections are
 * then appended to the box as one paragraph of runs after the description paragraph.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Text.RegularExpressions;
using NationalInstruments.Config.cDAQSync.Resources;
using NationalInstruments.Config.cDAQSync.MIG;

namespace NationalInstruments.Config.cDAQSync
{
    /// <summary>
    /// Interaction logic for DAQmxErrorDialog.xaml
    /// </summary>
    public partial class DAQmxErrorDialog : Window
    {
        public DAQmxErrorDialog(DAQmxStatus error)
        {
            InitializeComponent();
            this.Title = StringLibrary.DAQmxError + " " + error.ErrorCode;
            DisplayFormattedError(error, errorMessageRichTextBox);
        }
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void DisplayFormattedError(DAQmxStatus error, RichTextBox textBox)
        {
            //print description
            InitializeTextBoxWithDescription(textBox, error);

            //print report items
            string src = RemoveAppendPrefix(error.ErrorReportItem);
            // Null when the report text is empty or whitespace, so FormatForDisplay adds nothing
            // and only the description paragraph shows.
            var parsedReportItems = ParseReportItems(src);
            FormatForDisplay(parsedReportItems, textBox);
        }

        private void InitializeTextBoxWithDescription(RichTextBox textBox, DAQmxStatus error)
        {
            FlowDocument doc = new FlowDocument();
            doc.Blocks.Clear();
            doc.Blocks.Add(new Paragraph(new Run(error.ErrorDescription)));
            // This replaces whatever document the box had. It has to happen before
            // FormatForDisplay, which appends the report paragraph to this document.
            textBox.Document = doc;
        }

        //remove those <append> prefixes if any
        private string RemoveAppendPrefix(string text)
        {
            if (!string.IsNullOrWhiteSpace(text))
            {
                string prefix = "<append>";
                if (text.Length >= prefix.Length)
                {
                    string begString = text.Substring(0, prefix.Length);
                    // The comparison ignores case, so "<APPEND>" is stripped too.
                    if (string.Compare(prefix, begString, System.StringComparison.CurrentCultureIgnoreCase) == 0)
                    {
                        // 8 is the length of "<append>", so "<append>  Task failed" becomes "Task
                        // failed" once the surrounding whitespace is trimmed.
                        text = text.Substring(8).Trim();
                    }
                }
            }
            return text;
        }

        /// <summary>
        /// One run of report text together with the font weight it is drawn in.
        /// </summary>
        private class ReportItemSection
        {
            public string Text { get; set; }
            public FontWeight FontWeight { get; set; }
        }

        private List<ReportItemSection> ParseReportItems(string reportItems)
        {
            if (string.IsNullOrWhiteSpace(reportItems))
            {
                return null;
            }

            int begIndex = 0;
            List<ReportItemSection> sections = new List<ReportItemSection>();

            // Only tags whose content is letters, digits, underscores, whitespace, colons or
            // parentheses match. A tagged span with any other character, such as a comma, stays in
            // the text with its tags visible.
            MatchCollection matches = Regex.Matches(reportItems, "<B>[\\w\\s\\d:()]+</B>", RegexOptions.IgnoreCase);
            foreach (Match m in matches)
            {
                string text1 = reportItems.Substring(begIndex, m.Index - begIndex);
                string text2 = Regex.Replace(m.Value, "</?B>", string.Empty, RegexOptions.IgnoreCase);
                sections.Add(new ReportItemSection { Text = text1, FontWeight = FontWeights.Normal });
                sections.Add(new ReportItemSection { Text = text2, FontWeight = FontWeights.Bold });
                begIndex = m.Index + m.Length;
            }
            // This is the text after the last match, or the whole string when nothing matched, so
            // no report text is lost.
            string text3 = reportItems.Substring(begIndex);
            sections.Add(new ReportItemSection { Text = text3, FontWeight = FontWeights.Normal });
            return sections;
        }

        private void FormatForDisplay(List<ReportItemSection> reportItemsSections, RichTextBox textBox)
        {
            if (reportItemsSections == null || textBox == null)
            {
                return;
            }

            Paragraph p = new Paragraph();

            foreach (var line in reportItemsSections)
            {
                // Bold sections are wrapped in a Bold inline, and every other section becomes a
                // plain Run in the same paragraph.
                if (line.FontWeight == FontWeights.Bold)
                {
                    var bold = new Bold();
                    bold.Inlines.Add(line.Text);
                    p.Inlines.Add(bold);
                }
                else
                {
                    var run = new Run();
                    run.Text = line.Text;
                    p.Inlines.Add(run);
                }
            }
            if (reportItemsSections.Count > 0)
            {
                textBox.Document.Blocks.Add(p);
            }
        }
    }
}
