using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Converts between a DefinitionType (row or column) and the orientation of
    /// the row/column slider.
    /// </summary>
    public class DefinitionTypeToOrientationConverter : IValueConverter
    {
        /// <summary>
        /// Converts between the DefinitionType and an Orientation.
        /// </summary>
        /// <param name="value">Must be a DefinitionType.</param>
        /// <param name="targetType">
        /// This should be an Orientation, although it's actually ignored.
        /// </param>
        /// <param name="parameter">Ignored.</param>
        /// <param name="culture">Ignored.</param>
        /// <returns>
        /// Orientation.Horizontal if the DefinitionType == Column.  We set it to horizontal
        /// because the row/column definition will be horizontal if we are selecting the 
        /// width of a column.
        /// Orientation.Vertical otherwise.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any other target type, a value that is not a DefinitionType, or an undefined enum
            // value falls through to NotSupportedException.
            if (targetType == typeof(Orientation))
            {
                try
                {
                    // An unboxing cast of a wrong type throws InvalidCastException, which is
                    // caught so that every bad input ends in the same exception.
                    DefinitionType t = (DefinitionType)value;
                    if (t == DefinitionType.ColumnDefinitions)
                    {
                        return Orientation.Horizontal;
                    }
                    else if (t == DefinitionType.RowDefinitions)
                    {
                        return Orientation.Vertical;
                    }
                }
                catch (InvalidCastException)
                {
                }
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Converts between an orientation and a DefinitionType, and should already not be
        /// used since it which type to choose cannot be inferred from the orientation.
        /// </summary>
        /// <param name="value">Must be an Orientation.</param>
        /// <param name="targetType">
        /// This should be a DefinitionType, although it's actually ignored.
        /// </param>
        /// <param name="parameter">Ignored.</param>
        /// <param name="culture">Ignored.</param>
        /// <returns>
        /// DefinitionType.Column if the orientation is horizontal (because a horizontal
        /// slider means I am adjusting a width).  DefinitionType.Row if the orientation
        /// is vertical.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // As in Convert, any mismatch ends in NotSupportedException rather than returning
            // null.
            if (targetType == typeof(DefinitionType))
            {
                try
                {
                    Orientation o = (Orientation)value;
                    if (o == Orientation.Horizontal)
                    {
                        return DefinitionType.ColumnDefinitions;
                    }
                    else if (o == Orientation.Vertical)
                    {
                        return DefinitionType.RowDefinitions;
                    }
                }
                catch (InvalidCastException)
                {
                }
            }

            throw new NotSupportedException();
        }
    }
}
