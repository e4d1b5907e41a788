// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The font helpers (405's FontSettingHelpers.CalculateMinSize, which the system diagram sizes its accessory slot labels
// by) and the core's text renderer measure text with it. There are no fonts here: the measurement is a plain,
// deterministic one from the font size and the text. Every character advances half the font size, a line is 1.2 font
// sizes high; lines break at line feeds and, once MaxTextWidth is set, at the last space that fits (else at the last
// character that fits); MaxLineCount and MaxTextHeight keep the first lines (at least one).
using System.Collections.Generic;
using System.Globalization;

namespace System.Windows.Media
{
    public enum TextFormattingMode
    {
        Ideal,
        Display,
    }

    public class NumberSubstitution
    {
    }

    public class FormattedText
    {
        private const double AdvancePerEm = 0.5;
        private const double LineHeightPerEm = 1.2;

        private double _emSize;

        public FormattedText(string textToFormat, CultureInfo culture, FlowDirection flowDirection, Typeface typeface, double emSize, Brush foreground)
        {
            Text = textToFormat ?? throw new ArgumentNullException(nameof(textToFormat));
            FlowDirection = flowDirection;
            Typeface = typeface;
            _emSize = emSize;
            Foreground = foreground;
        }

        public FormattedText(string textToFormat, CultureInfo culture, FlowDirection flowDirection, Typeface typeface, double emSize, Brush foreground, NumberSubstitution numberSubstitution, TextFormattingMode textFormattingMode)
            : this(textToFormat, culture, flowDirection, typeface, emSize, foreground)
        {
        }

        public string Text { get; }

        public FlowDirection FlowDirection { get; set; }

        public Typeface Typeface { get; }

        public Brush Foreground { get; private set; }

        public double MaxTextWidth { get; set; }

        public double MaxTextHeight { get; set; } = double.MaxValue;

        public int MaxLineCount { get; set; } = int.MaxValue;

        public TextAlignment TextAlignment { get; set; }

        public TextTrimming Trimming { get; set; } = TextTrimming.CharacterEllipsis;

        public double Width
        {
            get
            {
                double width = 0;
                foreach (string line in Lines())
                {
                    width = Math.Max(width, Measure(line.TrimEnd()));
                }
                return width;
            }
        }

        public double WidthIncludingTrailingWhitespace
        {
            get
            {
                double width = 0;
                foreach (string line in Lines())
                {
                    width = Math.Max(width, Measure(line));
                }
                return width;
            }
        }

        // The width of the longest word: the least width the text can be wrapped to.
        public double MinWidth
        {
            get
            {
                double width = 0;
                foreach (string word in Text.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    width = Math.Max(width, Measure(word));
                }
                return width;
            }
        }

        public double Height => Lines().Count * _emSize * LineHeightPerEm;

        public void SetFontSize(double emSize)
        {
            _emSize = emSize;
        }

        public void SetForegroundBrush(Brush foregroundBrush)
        {
            Foreground = foregroundBrush;
        }

        private double Measure(string text) => text.Length * _emSize * AdvancePerEm;

        private List<string> Lines()
        {
            var lines = new List<string>();
            int maxChars = MaxTextWidth > 0 ? Math.Max(1, (int)(MaxTextWidth / (_emSize * AdvancePerEm))) : int.MaxValue;
            foreach (string paragraph in Text.Replace("\r\n", "\n").Split('\n'))
            {
                string rest = paragraph;
                while (rest.Length > maxChars)
                {
                    int space = rest.LastIndexOf(' ', maxChars);
                    int end = space > 0 ? space + 1 : maxChars;
                    lines.Add(rest.Substring(0, end));
                    rest = rest.Substring(end);
                }
                lines.Add(rest);
            }
            int maxLines = Math.Min(MaxLineCount, Math.Max(1, (int)(MaxTextHeight / (_emSize * LineHeightPerEm))));
            if (lines.Count > maxLines)
            {
                lines.RemoveRange(maxLines, lines.Count - maxLines);
            }
            return lines;
        }
    }
}
