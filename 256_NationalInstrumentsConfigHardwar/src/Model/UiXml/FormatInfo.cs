using System;
using NationalInstruments.Internal.MAX.ObjectModel;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Dictates how the property should be formatted, both in template based properties 
    /// (editable and/or readonly versions) and readonly dependent properties.
    /// </summary>
    public abstract class FormatInfo
    {
        /// <summary>
        /// Gets a value indicating whether [defines readonly format].  If false, we
        /// will use the default readonly template
        /// </summary>
        /// <value><c>true</c> if [defines readonly format]; otherwise, <c>false</c>.</value>
        public abstract bool DefinesReadonlyFormat { get; }

        /// <summary>
        /// Gets the template prefix.  If the prefix is null, we will use the base prefix usually "Input"
        /// </summary>
        /// <value>The template prefix.</value>
        public abstract string TemplatePrefix { get; }

        /// <summary>
        /// Formats the value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="isReadonly">if set to <c>true</c> [is readonly].</param>
        /// <returns></returns>
        public abstract string FormatValue(object value, bool isReadonly);
    }

    /// <summary>
    /// Formats the value with respect to the mapping choices and/or scale properly.
    /// </summary>
    internal class MappingFormatInfo : FormatInfo
    {
        /// <summary>
        /// May be null, in which case readonly values that match no mapping are formatted unscaled.
        /// </summary>
        private ScaleInfo _scale;

        /// <summary>
        /// Initializes a new instance of the <see cref="MappingFormatInfo"/> class.
        /// </summary>
        /// <param name="mapChoices">The map choices.</param>
        /// <param name="scale">The scale.</param>
        public MappingFormatInfo(ChoiceOptionList mapChoices, ScaleInfo scale)
        {
            ChoiceOptions = mapChoices;
            _scale = scale;
        }

        /// <summary>
        /// Gets the map choices.
        /// </summary>
        /// <value>The map choices.</value>
        public ChoiceOptionList ChoiceOptions { get; private set; }

        /// <summary>
        /// Gets a value indicating whether [defines readonly format].
        /// </summary>
        /// <value><c>true</c> if [defines readonly format]; otherwise, <c>false</c>.</value>
        public override bool DefinesReadonlyFormat
        {
            // Always true because readonly values get their own mapping and scaling treatment in
            // FormatValue.
            get { return true; }
        }
        /// <summary>
        /// Gets the template prefix.
        /// </summary>
        /// <value>The template prefix.</value>
        public override string TemplatePrefix
        {
            // Null makes the caller fall back to its base template prefix.
            get { return null; }
        }

        /// <summary>
        /// Formats the value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="isReadonly">if set to <c>true</c> [is readonly].</param>
        /// <returns></returns>
        /// <remarks> If the value matches 
        ///               a mapping we display it as the mapping.
        ///           Else we scale the value if possible and format it with the default formatting
        /// </remarks>
        public override string FormatValue(object value, bool isReadonly)
        {
            var valueToFormat = value;
            // Editable values skip mapping and scaling and are formatted raw, so the editor sees
            // the stored value, not the caption.
            if (isReadonly)
            {
                //If the value matches a mapping we display it as the mapping
                var option = ChoiceOptions.FindOptionForValue(value);
                if (option != null)
                {
                    // A matching mapping caption wins outright, and no scale is applied.
                    return option.Caption;
                }
                //Else we scale the value if possible and format it with the default formatting
                else if (_scale != null)
                {
                    // The scale applies only when no mapping matched, so a mapped value is never
                    // scaled first.
                    valueToFormat = _scale.ScaleValue(valueToFormat);
                }
            }

            return FormatHelper(valueToFormat, isReadonly);
        }

        /// <summary>
        /// Helper method to allow derived classes to override the formatting implementation.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="isReadonly">if set to <c>true</c> [is readonly].</param>
        /// <returns></returns>
        protected virtual string FormatHelper(object value, bool isReadonly)
        {
            return Convert.ToString(value, CultureInfo.CurrentUICulture);
        }
    }

    /// <summary>
    /// Format the value as bytes.  Somewhat hacky as we can't get to all bytes, mega bytes, etc.
    /// </summary>
    internal class ByteFormatInfo : MappingFormatInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ByteFormatInfo"/> class.
        /// </summary>
        /// <param name="mapChoices">The map choices.</param>
        /// <param name="scale">The scale.</param>
        public ByteFormatInfo(ChoiceOptionList mapChoices, ScaleInfo scale) : base(mapChoices, scale)
        {
        }

        /// <summary>
        /// Gets or sets the original units.
        /// </summary>
        /// <value>The original units.</value>
        public string OriginalUnits
        {
            get;
            set;
        }

        /// <summary>
        /// Helper method to allow derived classes to override the formatting implementation.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="isReadonly">if set to <c>true</c> [is readonly].</param>
        /// <returns></returns>
        protected override string FormatHelper(object value, bool isReadonly)
        {
            // Byte units are applied only to readonly display, and editable values keep their
            // plain text.
            if (isReadonly)
            {
                try
                {
                    if (string.Equals(OriginalUnits, "bytes", StringComparison.OrdinalIgnoreCase))
                    {
                        // The starting index says which unit the raw value is already in: 0 for
                        // bytes, 1 for KB, 2 for MB.
                        return FormatBytes(value, 0);
                    }
                    else if (string.Equals(OriginalUnits, "kb", StringComparison.OrdinalIgnoreCase))
                    {
                        return FormatBytes(value, 1);
                    }
                    else if (string.Equals(OriginalUnits, "mb", StringComparison.OrdinalIgnoreCase))
                    {
                        return FormatBytes(value, 2);
                    }
                }
                catch (InvalidCastException)
                {
                    //Intentionally allow to fall through to final formating
                }
            }

            // Reached for editable values, unrecognised units, or a value that could not be cast;
            // a null value throws here.
            return value.ToString();
        }

        private static readonly string[] _byteUnitScale = { StringLibrary.ByteUnitsBytes, 
                                                               StringLibrary.ByteUnitsKB, 
                                                               StringLibrary.ByteUnitsMB,
                                                               StringLibrary.ByteUnitsGB, 
                                                               StringLibrary.ByteUnitsTB };

        private string FormatBytes(object value, int startingUnitIndex)
        {
            try
            {
                var doubleValue = Convert.ToDouble(value);
                var i = startingUnitIndex;
                // Divides by 1024 while the value is above 1000, so 1500 bytes gives about 1.46
                // KB, while 1000 bytes stays 1000 bytes. The index stops at the last unit, even when
                // the value is still above 1000 there.
                for (; doubleValue > 1000.0 && (i < _byteUnitScale.Length - 1); i++, doubleValue /= 1024.0)
                {
                    //No body to loop
                }
                string valString = null;
                // Whole bytes and values of 99.95 or more show no decimals, 9.995 to 99.95 show
                // one, and smaller values show two, for example 1.46 KB and 12.5 MB.
                if (i == 0 || doubleValue >= 99.95)
                {
                    valString = doubleValue.ToString("0");
                }
                else if(doubleValue < 9.995)
                {
                    valString = doubleValue.ToString("0.00");
                }
                else
                {
                    valString = doubleValue.ToString("00.0");
                }

                // The singular unit text is used only for exactly one byte.
                string unitString = (i == 0 && doubleValue == 1) ? StringLibrary.ByteUnitsByte : _byteUnitScale[i];
                return valString + unitString;
            }
            catch (FormatException)
            {
                // Values that cannot be read as a number fall back to their own text, or to empty
                // for null.
                return value == null ? string.Empty : value.ToString();
            }
        }
    }
}
