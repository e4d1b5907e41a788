using System;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// How a data type is shown to the user.
    /// </summary>
    public enum TypeStringFormat
    {
        /// <summary>
        /// The type's name: the name of a named or typedef type, else the name of its kind.
        /// </summary>
        Identifier,

        /// <summary>
        /// The type's full description on one line.
        /// </summary>
        StandardDisplayableString
    }

    /// <summary>
    /// Turns a data type into a string the user reads (the data type column of the capture settings dialog,
    /// the type converter of the VI designer).
    /// </summary>
    public static class TypeToUserDisplayableStringConverter
    {
        /// <summary>
        /// Gets the display string of <paramref name="type"/> in the given format.
        /// </summary>
        public static string ToDisplayString(ValriTor type, TypeStringFormat format)
        {
            return format == TypeStringFormat.Identifier ? type.GetName() : type.AsFormattedStringSingleLine;
        }

        /// <summary>
        /// Gets the display string of a CLR <paramref name="type"/>: its name.
        /// </summary>
        public static string ToDisplayString(Type type, TypeStringFormat format)
        {
            return type.Name;
        }
    }
}
