using System;
using System.Globalization;
using NationalInstruments.Internal.MAX.ObjectModel;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Formats values by mapping them onto choice captions, falling back to an optionally scaled value.
    /// </summary>
    internal class MappingFormatInfo : FormatInfo
    {
        /// <summary>
        /// May be null. In that case unmatched values are formatted unscaled.
        /// </summary>
        ScaleInfo _scale;

        /// <summary>
        /// Creates a format that maps values to the given choices.
        /// </summary>
        /// <param name="mapChoices">The choices that values are mapped onto</param>
        /// <param name="scale">An optional scale applied to values without a matching choice</param>
        public MappingFormatInfo(ChoiceOptionList mapChoices, ScaleInfo scale)
        {
            // mapChoices must not be null, because FormatValue looks up every value in it.
            ChoiceOptions = mapChoices;
            _scale = scale;
        }

        /// <summary>
        /// Gets the choices that values are mapped onto.
        /// </summary>
        public ChoiceOptionList ChoiceOptions { get; private set; }

        /// <summary>
        /// Gets whether this format defines how a read-only value is displayed.
        /// </summary>
        public override bool DefinesReadonlyFormat
        {
            get
            {
                // Always true for mapped formats, including the byte format derived from this one.
                return true;
            }
        }

        /// <summary>
        /// Gets the prefix of the template used to display the formatted value.
        /// </summary>
        public override string TemplatePrefix
        {
            get
            {
                // No template prefix is supplied for mapped formats.
                return null;
            }
        }

        /// <summary>
        /// Returns the caption of the matching choice, or the (scaled) value as text.
        /// </summary>
        /// <param name="value">The value to format</param>
        /// <returns>The formatted text</returns>
        public override string FormatValue(object value)
        {
            // Choices are matched against the raw value. The scale applies only when no choice
            // matches, so a choice caption is never scaled.
            ChoiceOption option = ChoiceOptions.FindOptionForValue(value);
            if (option != null)
            {
                return option.Caption;
            }

            return FormatHelper(_scale == null ? value : _scale.ScaleValue(value));
        }

        /// <summary>
        /// Turns a value without a matching choice into text.
        /// </summary>
        /// <param name="value">The value to format</param>
        /// <returns>The formatted text</returns>
        protected virtual string FormatHelper(object value)
        {
            // Uses the UI culture, so decimal separators follow the display language. A null value
            // becomes an empty string.
            return Convert.ToString(value, CultureInfo.CurrentUICulture);
        }
    }
}
