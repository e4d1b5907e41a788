using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using System.Windows.Data;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Adorners
	{
	/// <summary>
    /// Value converter that implements a mapping between orientation
    /// and the grid definition type enum within a UI.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class DefinitionTypeToOrientationConverter : IValueConverter
        {
        /// <summary>
        /// Converts definition types to a valid orientation.
        /// </summary>
        /// <param name="value">The type of defintion.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">Optional parameter to the converter.</param>
        /// <param name="culture">The culture for conversion.</param>
        public object Convert(object value, Type targetType, object parameter,
                              System.Globalization.CultureInfo culture)
            {

            // Only Orientation targets are converted. Any other target type, or an unmatched
            // value, throws NotSupportedException.
            if (targetType == typeof(Orientation))
                {
                try
                    {
                    // A value that is not a DefinitionType raises InvalidCastException, which is
                    // caught and ends in the same NotSupportedException.
                    var toConvert = (DefinitionType)value;

                    switch (toConvert)
                        {
                        case DefinitionType.ColumnDefinitions:
                            return Orientation.Horizontal;
                        case DefinitionType.RowDefinitions:
                            return Orientation.Vertical;
                        }
                    }
                catch (InvalidCastException)
                    { }
                }
            throw new System.NotSupportedException();
            }

        /// <summary>
        /// Converts from an orientation back to a definition type.
        /// </summary>
        /// <param name="value">The type of definition.</param>
        /// <param name="targetType">The targe tto convert to.</param>
        /// <param name="parameter">Optional parameter to the converter.</param>
        /// <param name="culture">The culture to convert to.</param>
        public object ConvertBack(object value, Type targetType,
                                  object parameter, System.Globalization.CultureInfo culture)
            {
            // This mirrors Convert. Horizontal maps to columns and Vertical to rows, so a round
            // trip returns the original value.
            if (targetType == typeof(DefinitionType))
                {
                try
                    {
                    Orientation orientation = (Orientation)value;
                    switch (orientation)
                        {
                        case Orientation.Horizontal:
                            return DefinitionType.ColumnDefinitions;
                        case Orientation.Vertical:
                            return DefinitionType.RowDefinitions;
                        }

                    }
                catch (InvalidCastException)
                    { }
                }
            throw new System.NotSupportedException();
            }
        }
	}
