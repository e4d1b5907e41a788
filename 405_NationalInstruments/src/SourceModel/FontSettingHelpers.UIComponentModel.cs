using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    // Written new: a graph hands its font to its cursors and axes (362's graph models): their label font takes the
    // change, and their content font too unless the caller has set that already.
    public static partial class FontSettingHelpers
    {
        /// <summary>Sets the size of a component's label font, and of its content font when asked.</summary>
        /// <param name="model">The component.</param>
        /// <param name="setContentFont">Whether the content font takes the size too.</param>
        /// <param name="fontSize">The size.</param>
        public static void SetFontSizeToUIComponentModel(this UIComponentModel model, bool setContentFont, float fontSize)
        {
            if (setContentFont)
            {
                model.SetContentFontSize(fontSize);
            }
            model.LabelFont = model.LabelFont.SetSize(fontSize);
        }

        /// <summary>Sets the family of a component's label font, and of its content font when asked.</summary>
        /// <param name="model">The component.</param>
        /// <param name="setContentFont">Whether the content font takes the family too.</param>
        /// <param name="fontFamily">The family.</param>
        public static void SetFontFamilyToUIComponentModel(this UIComponentModel model, bool setContentFont, string fontFamily)
        {
            if (setContentFont)
            {
                model.SetContentFontFamily(fontFamily);
            }
            model.LabelFont = model.LabelFont.SetFamily(fontFamily);
        }

        /// <summary>Sets the style of a component's label font, and of its content font when asked.</summary>
        /// <param name="model">The component.</param>
        /// <param name="setContentFont">Whether the content font takes the style too.</param>
        /// <param name="fontStyle">The style.</param>
        /// <param name="mergeUnderlineAndStrikeout">Whether the fonts keep their underline and strikethrough beside the new style's.</param>
        public static void SetFontStyleToUIComponentModel(this UIComponentModel model, bool setContentFont, SMFontStyles fontStyle, bool mergeUnderlineAndStrikeout)
        {
            const SMFontStyles lines = SMFontStyles.Underline | SMFontStyles.Strikethrough;
            if (setContentFont)
            {
                model.SetContentFontStyle(fontStyle, mergeUnderlineAndStrikeout);
            }
            var font = model.LabelFont;
            model.LabelFont = font.SetStyle(mergeUnderlineAndStrikeout ? fontStyle | (font.Style & lines) : fontStyle);
        }
    }
}
