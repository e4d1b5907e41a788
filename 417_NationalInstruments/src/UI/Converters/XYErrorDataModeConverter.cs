namespace NationalInstruments.UI.Converters
{
    using System;
    using NationalInstruments.Restricted;

    /// <summary>
    /// Converter for the XYErrorDataMode type.
    /// </summary>
    internal class XYErrorDataModeConverter : ErrorDataModeConverter
    {
        /// <summary>
        /// Supported type.
        /// </summary>
        protected override Type ObjectType
        {
            get
            {
                // Base ConvertTo checks values against this type, and it is where the factory
                // methods for generated code are looked up. XYErrorDataMode must therefore expose
                // public static methods with the names built by GetMethodName.
                return typeof(XYErrorDataMode);
            }
        }

        /// <summary>
        /// Creates the mode that represents no error.
        /// </summary>
        /// <returns>The mode that represents no error.</returns>
        protected override IServiceProvider CreateNoneMode()
        {
            // The string path and the generated code must reach the same factory.
            return XYErrorDataMode.CreateNoneMode();
        }

        /// <summary>
        /// Creates a mode with constant symmetric error.
        /// </summary>
        /// <param name="symmetricOffset">The symmetric offset (high and low) of the error.</param>
        /// <returns>The mode with constant error.</returns>
        protected override IServiceProvider CreateConstantErrorMode(double symmetricOffset)
        {
            return XYErrorDataMode.CreateConstantErrorMode(symmetricOffset);
        }

        /// <summary>
        /// Creates a mode with constant non symmetric error.
        /// </summary>
        /// <param name="highOffset">The high offset of the error.</param>
        /// <param name="lowOffset">The low offset of the error.</param>
        /// <returns>The mode with constant error.</returns>
        protected override IServiceProvider CreateConstantErrorMode(double highOffset, double lowOffset)
        {
            // High comes before low here and in the generated call built from DoubleTypeArray.
            return XYErrorDataMode.CreateConstantErrorMode(highOffset, lowOffset);
        }

        /// <summary>
        /// Creates a mode with percentage based symmetric error.
        /// </summary>
        /// <param name="symmetricOffset">The symmetric percentage (high and low) of the error.</param>
        /// <returns>The mode with percentage based error.</returns>
        protected override IServiceProvider CreatePercentErrorMode(double symmetricOffset)
        {
            return XYErrorDataMode.CreatePercentErrorMode(symmetricOffset);
        }

        /// <summary>
        /// Creates a mode with constant non symmetric error.
        /// </summary>
        /// <param name="highOffset">The high percentage of the error.</param>
        /// <param name="lowOffset">The low percentage of the error.</param>
        /// <returns>The mode with constant error.</returns>
        protected override IServiceProvider CreatePercentErrorMode(double highOffset, double lowOffset)
        {
            // Same high-then-low order as the constant-error overload.
            return XYErrorDataMode.CreatePercentErrorMode(highOffset, lowOffset);
        }
    }
}
