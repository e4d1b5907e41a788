using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.ContextualHelp
{
    // Written new (declared in no part): the info tip of a text block whose text may be trimmed, which 351's cluster probe
    // cells set on their grids.

    /// <summary>
    /// An info tip whose title is the whole text of a text block while the block shows it trimmed; with no trimming it has
    /// the title it was given.
    /// </summary>
    public class TrimmedTextInfoTipProvider : InfoTipProvider
    {
        private readonly TextBlock _textBlock;

        /// <summary>Initializes a new instance of the <see cref="TrimmedTextInfoTipProvider"/> class.</summary>
        /// <param name="textBlock">The text block (may be null: then it is a plain info tip).</param>
        /// <param name="title">The title while the text is not trimmed.</param>
        /// <param name="image">The image, or null.</param>
        /// <param name="getFullHelpId">Gives the help id, or null.</param>
        /// <param name="behavior">When the tip shows.</param>
        public TrimmedTextInfoTipProvider(TextBlock textBlock, string title, ImageSource image, Func<string> getFullHelpId, InfoTipBehavior behavior)
            : base(title, image, getFullHelpId, behavior)
        {
            _textBlock = textBlock;
        }

        /// <summary>Gets whether the text block shows its text trimmed: the text needs more width than the block has.</summary>
        public bool IsTextTrimmed
        {
            get
            {
                if (_textBlock == null || string.IsNullOrEmpty(_textBlock.Text))
                {
                    return false;
                }
                var text = new FormattedText(
                    _textBlock.Text,
                    System.Globalization.CultureInfo.CurrentCulture,
                    _textBlock.FlowDirection,
                    new Typeface(_textBlock.FontFamily, _textBlock.FontStyle, _textBlock.FontWeight, _textBlock.FontStretch),
                    _textBlock.FontSize,
                    Brushes.Black);
                return text.Width > _textBlock.ActualWidth;
            }
        }

        /// <inheritdoc />
        public override string Title
        {
            get => IsTextTrimmed ? _textBlock.Text : base.Title;
            set => base.Title = value;
        }
    }
}
