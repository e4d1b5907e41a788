using System.ComponentModel.Composition;

namespace NationalInstruments.X3.Model
{
    /// <summary>
    /// Defines a set of names for the type information, internal or external, that can
    /// be associated with a data item.
    /// </summary>
    public enum X3Type
    {
        /// <summary>
        /// Unspecified type.
        /// </summary>
        X3Unknown,
        
        /// <summary>
        /// the X3 type of 32-bit integers
        /// </summary>
        X3Numeric,

        /// <summary>
        /// the X3 type of strings
        /// </summary>
        X3String,

        /// <summary>
        /// the X3 boolean type
        /// </summary>
        X3Boolean,

        /// <summary>
        /// the X3 sequence type
        /// </summary>
        X3Sequence,

        /// <summary>
        /// the X3 numeric array type
        /// </summary>
        X3NumericArray,

        /// <summary>
        /// the X3 boolean array type
        /// </summary>
        X3BooleanArray,

    }
}
