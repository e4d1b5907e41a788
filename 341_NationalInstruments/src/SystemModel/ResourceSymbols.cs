using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;


namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Symbol Export.
    /// </summary>
    [ExportSymbols(CommonSystemModelNamespaceSchema.ParsableNamespaceName)]
    public sealed class ResourceSymbols : SymbolsExport
    {
        /// <summary>
        /// This field is unused. The symbols below pass
        /// CommonSystemModelNamespaceSchema.XmlNamespace directly, which matches the ExportSymbols
        /// namespace.
        /// </summary>
        private static readonly XNamespace _xmlNamespace = CommonSystemModelNamespaceSchema.XmlNamespace;

        /// <summary>The number of registers that Synchronizes the write of the output data</summary>
        public static readonly DynamicPropertySymbol<int> OutputDataSynchronizationRegisters = DynamicPropertySymbol.CreateBuilder<int>("Io.OutputDataSynchronizationRegisters", CommonSystemModelNamespaceSchema.XmlNamespace)
            .WithSerializer(PropertySerializers.IntegerSerializer)
            .ToSymbol();

        /// <summary>The number of registers that Synchronizes the reading of the input/output register.</summary>
        public static readonly DynamicPropertySymbol<int> ReadSynchronizationRegisters = DynamicPropertySymbol.CreateBuilder<int>("Io.ReadSynchronizationRegisters", CommonSystemModelNamespaceSchema.XmlNamespace)
            .WithSerializer(PropertySerializers.IntegerSerializer)
            .ToSymbol();

        /// <summary>The number of registers that Synchronizes the write of the output enable register.</summary>
        public static readonly DynamicPropertySymbol<int> OutputEnableSynchronizationRegisters = DynamicPropertySymbol.CreateBuilder<int>("Io.OutputEnableSynchronizationRegisters", CommonSystemModelNamespaceSchema.XmlNamespace)
            .WithSerializer(PropertySerializers.IntegerSerializer)
            .ToSymbol();

        /// <summary>The frequency of a clock, in hertz.</summary>
        public static readonly DynamicPropertySymbol<double> FrequencyInHz = DynamicPropertySymbol.CreateBuilder<double>("Clock.FrequencyInHz", CommonSystemModelNamespaceSchema.XmlNamespace)
            .WithSerializer(PropertySerializers.DoubleSerializer)
            .ToSymbol();

        /// <summary>The highest frequency a clock can be set to, in hertz.</summary>
        public static readonly DynamicPropertySymbol<double> MaximumFrequency = DynamicPropertySymbol.CreateBuilder<double>("Clock.MaximumFrequency", CommonSystemModelNamespaceSchema.XmlNamespace)
            .WithSerializer(PropertySerializers.DoubleSerializer)
            .ToSymbol();

        /// <summary>The lowest frequency a clock can be set to, in hertz.</summary>
        public static readonly DynamicPropertySymbol<double> MinimumFrequency = DynamicPropertySymbol.CreateBuilder<double>("Clock.MinimumFrequency", CommonSystemModelNamespaceSchema.XmlNamespace)
            .WithSerializer(PropertySerializers.DoubleSerializer)
            .ToSymbol();

        /// <summary>The names of the clock's properties that the user can edit.</summary>
        public static readonly DynamicPropertySymbol<IEnumerable<string>> ConfigurableClockProperties = DynamicPropertySymbol.CreateBuilder<IEnumerable<string>>("Clock.ConfigurableClockProperties", CommonSystemModelNamespaceSchema.XmlNamespace)
            .WithSerializer(PropertySerializers.StringEnumerableSerializer)
            .ToSymbol();
    }
}
