using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    // Written new: a component takes the font a panel element is given for its content (362's polar graph hands its font
    // to its axes and cursors; scales extend it to their parts first, the digital axis sizes its groups by it).
    public abstract partial class UIComponentModel
    {
        /// <summary>Sets the size of the content's font.</summary>
        /// <param name="chosenFontSize">The new size.</param>
        public virtual void SetContentFontSize(float chosenFontSize)
        {
            ContentFont = ContentFont.SetSize(chosenFontSize);
        }

        /// <summary>Sets the family of the content's font.</summary>
        /// <param name="fontFamily">The new family.</param>
        public virtual void SetContentFontFamily(string fontFamily)
        {
            ContentFont = ContentFont.SetFamily(fontFamily);
        }

        /// <summary>Sets the style of the content's font.</summary>
        /// <param name="newStyle">The new style.</param>
        /// <param name="mergeUnderlineAndStrikeout">Whether the font's underline and strikethrough stay on beside the new style's.</param>
        public virtual void SetContentFontStyle(SMFontStyles newStyle, bool mergeUnderlineAndStrikeout)
        {
            const SMFontStyles lines = SMFontStyles.Underline | SMFontStyles.Strikethrough;
            var font = ContentFont;
            ContentFont = font.SetStyle(mergeUnderlineAndStrikeout ? newStyle | (font.Style & lines) : newStyle);
        }
    }
}
