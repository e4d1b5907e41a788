using System;
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Use this attribute to register a IMeasurementValueFormatterFactory implementation to be available for use
    /// when displaying MeasurementValues.
    /// </summary>
    /// <example>
    /// The following attribute adds support for the front panel label for a type.
    /// <code>[ExportMeasurementValueFormatterFactory(MeasurementValueFormatHelper.FPLabelIdentifier)]</code>
    /// </example>
    /// <seealso cref="NationalInstruments.DataManagement.Design.IMeasurementValueFormatterFactory"/>
    [StableApi]
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportMeasurementValueFormatterFactoryAttribute : ExportAttribute
    {
        /// <summary>
        /// Constructs a new registration for a IMeasurementValueFormatterFactory.
        /// </summary>
        /// <param name="identifier">
        /// A unique identifier for this formatter factory. The primary identifiers are listed
        /// in <see cref="NationalInstruments.DataManagement.Design.MeasurementValueFormatHelper"/>.
        /// </param>
        public ExportMeasurementValueFormatterFactoryAttribute(string identifier)
            : base(typeof(IMeasurementValueFormatterFactory))
        {
            // Consumers pick a formatter factory by this identifier, so each should be unique.
            this.Identifier = identifier;
        }

        /// <summary>
        /// A unique identifier for the formatter. The primary identifiers are listed
        /// in <see cref="NationalInstruments.DataManagement.Design.MeasurementValueFormatHelper"/>.
        /// </summary>
        public string Identifier { get; private set; }
    }
}
