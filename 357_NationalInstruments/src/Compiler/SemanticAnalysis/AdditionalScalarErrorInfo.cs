using System;
using System.Text;
using NationalInstruments.Compiler.Resources;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Provides helpful diagnosis error info for a scalar
    /// </summary>
    internal sealed class AdditionalScalarErrorInfo : IAdditionalErrorInfo
    {
        /// <summary>
        /// Initializes an instance of type <see cref="AdditionalScalarErrorInfo"/>
        /// </summary>
        /// <param name="xTerminalName">The X terminal name</param>
        /// <param name="yTerminalName">The Y terminal name</param>
        public AdditionalScalarErrorInfo(string xTerminalName, string yTerminalName)
        {
            // No null check is made; the default constructor passes empty names.
            XTerminalName = xTerminalName;
            YTerminalName = yTerminalName;
        }
        
        /// <summary>
        /// Initializes an instance of type <see cref="AdditionalScalarErrorInfo"/>
        /// </summary>
        public AdditionalScalarErrorInfo()
            : this(string.Empty, string.Empty) { }

        /// <summary>
        /// The incompatible types, where the first type should be defined for the x terminal
        /// and the second type should be defined for the y terminal
        /// </summary>
        public Tuple<NationalInstruments.DataTypes.ValriTor, NationalInstruments.DataTypes.ValriTor> IncompatibleTypes { get; set; }

        /// <summary>
        /// The name of the X terminal
        /// </summary>
        public string XTerminalName { get; set; }

        /// <summary>
        /// The name of the Y terminal
        /// </summary>
        public string YTerminalName { get; set; }

        /// <summary>
        /// Gets the extra error string.
        /// </summary>
        /// <returns></returns>
        public string GetErrorString()
        {
            var errorString = new StringBuilder();
            // Text is built only when ErrorAlreadySet is true; otherwise the result is an empty
            // string.
            if (ErrorAlreadySet)
            {
                errorString.Append(SpecificTypeRelatedErrorStrings.DifferentTypesTypeDescriptor);
                errorString.AppendLine();
                // IncompatibleTypes must be set before this runs with ErrorAlreadySet true, or
                // reading Item1 throws.
                errorString.AppendFormat(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.AdditionalScalarErrorInfo_IncompatibleType1ErrorFormat, XTerminalName, IncompatibleTypes.Item1);
                errorString.AppendLine();
                // The Y terminal is paired with Item2, matching the x and y order in
                // IncompatibleTypes.
                errorString.AppendFormat(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.AdditionalScalarErrorInfo_IncompatibleType2ErrorFormat, YTerminalName, IncompatibleTypes.Item2);
            }

            return errorString.ToString();
        }

        /// <summary>
        /// Determines if there is an error already set
        /// </summary>
        public bool ErrorAlreadySet { get; set; }
    }
}
