using System;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Defines the contract for "Numeric Model" SourceModel.
    /// </summary>
    public interface INumericModel : IControlModel
    {
        /// <summary>
        /// DataType of a NumericModel.
        /// </summary>
        ValriTor ModelType { get; }

        /// <summary>
        /// Radix visibility.
        /// </summary>
        SMVisibility RadixVisibility { get; set; }

        /// <summary>
        /// The <see cref="RadixBase"/> of a model.
        /// </summary>
        RadixBase Radix { get; set; }

        /// <summary>
        /// The UnitAnnotation corresponding to a model. Unit Annotations represent the unit of measurement.
        /// </summary>
        string UnitAnnotation { get; set; }

        /// <summary>
        /// The ValueFormatter corresponding to a model. ValueFormatter describes the way in which a numeric is printed
        /// including exponentation, exponential notation, scientific notation and engineering notation.
        /// </summary>
        [Obsolete("Should be using the `NumericValueFormatter` property instead (4/17/2020)")]
        string ValueFormatter { get; set; }

        /// <summary>
        /// Value formatting information for the numeric.
        /// </summary>
        NumericValueFormatterModel NumericValueFormatter { get; }

        /// <summary>
        /// True if <see cref="RadixVisibility"/> is Visible and Radix is not Decimal.
        /// </summary>
        bool CanShowRadix { get; }

        /// <summary>
        /// True if <see cref="UnitAnnotation"/> is not empty.
        /// </summary>
        bool CanShowUnitAnnotation { get; }
    }

    /// <summary>
    /// ValueFormatter value.
    /// </summary>
    public interface INumericValueFormatter
    {
        /// <summary>
        /// DisplayFormat property of a ValueFormatter.
        /// </summary>
        NumericDisplayFormat DisplayFormat { get; }

        /// <summary>
        /// AlwaysShowSign property of a ValueFormatter.
        /// </summary>
        bool AlwaysShowSign { get; }

        /// <summary>
        /// DigitDisplayType property of a ValueFormatter.
        /// </summary>
        DigitDisplayType DigitDisplayType { get; }

        /// <summary>
        /// Digits property of a ValueFormatter.
        /// </summary>
        int Digits { get; }

        /// <summary>
        /// MinimumFieldWidth property of a ValueFormatter.
        /// </summary>
        int MinimumFieldWidth { get; }

        /// <summary>
        /// ShowThousandsSeparator property of a ValueFormatter.
        /// </summary>
        bool ShowThousandsSeparator { get; }
    }

    /// <summary>
    /// Numeric display formats.
    /// </summary>
    public enum NumericDisplayFormat
    {
        /// <summary>
        /// A format was not supplied.
        /// </summary>
        Empty = 0,

        /// <summary>
        /// System/international format.
        /// </summary>
        SystemInternational = 1,

        /// <summary>
        /// Scientific format.
        /// </summary>
        Scientific = 2,

        /// <summary>
        /// Binary format.
        /// </summary>
        Binary = 3,

        /// <summary>
        /// Hexadecimal format.
        /// </summary>
        Hexadecimal = 4,

        /// <summary>
        /// Octal format.
        /// </summary>
        Octal = 5,

        /// <summary>
        /// Decimal format.
        /// </summary>
        Decimal = 6,

        /// <summary>
        /// Floating point format.
        /// </summary>
        FloatingPoint = 7,

        /// <summary>
        /// Exponential format.
        /// </summary>
        Exponential = 8,

        /// <summary>
        /// Automatic format.
        /// </summary>
        Automatic = 9,

        /// <summary>
        /// Absolute time format (the value shown as a time stamp); its digits are written as the automatic format's.
        /// </summary>
        AbsoluteTime = 10,

        /// <summary>
        /// Engineering format (exponents in multiples of three; 309's numeric constants offer it beside scientific); its
        /// digits are written as the automatic format's.
        /// </summary>
        Engineering = 11,

        // The HTML gauge, slider and tank's floating-point format (219); not saved or sent by number.
        SignificantDigits
    }
}
