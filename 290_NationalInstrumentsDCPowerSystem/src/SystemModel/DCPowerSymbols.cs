/*
 * Declares three dynamic property symbols for DCPower system-model content, each created through a
 * builder with a name, the shared XML namespace, a default value and a serializer. The two Boolean
 * symbols default to false and use the Boolean serializer. DebugSessionConfiguration holds a
 * DebugSessionConfigurationState, defaults to Disabled and uses an enum serializer created for
 * that type. The ExportSymbols attribute carries the same namespace string as the field below.
 */
using System;
using System.Xml.Linq;

namespace NationalInstruments.DCPower.SystemDesign.SystemModel
{
    /// <summary>
    /// Describes the collection of symbols that can occur in the system model.
    /// </summary>
    [global::NationalInstruments.SourceModel.ExportSymbols("http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel")]
    public sealed class DCPowerSymbols : global::NationalInstruments.SourceModel.SymbolsExport
    {
        /// <summary>
        /// Static field initializers run in textual order, so this field must stay above the three
        /// symbols; if it were placed after them, the builders would receive a null namespace. Its
        /// string also equals ParsableNamespaceName in the namespace schema.
        /// </summary>
        private static readonly XNamespace _xmlNamespace = "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel";
        
        /// <summary>
        /// The symbol for IsDebugSessionSupported
        /// </summary>
        public static readonly global::NationalInstruments.SourceModel.DynamicPropertySymbol<System.Boolean> IsDebugSessionSupported = global::NationalInstruments.SourceModel.DynamicPropertySymbol.CreateBuilder<System.Boolean>("IsDebugSessionSupported", _xmlNamespace).WithDefaultValue(false).WithSerializer(global::NationalInstruments.SourceModel.Persistence.PropertySerializers.BooleanSerializer).ToSymbol();
        /// <summary>
        /// The symbol for DebugSessionConfiguration
        /// </summary>
        public static readonly global::NationalInstruments.SourceModel.DynamicPropertySymbol<global::NationalInstruments.DCPower.SystemDesign.SystemModel.DebugSessionConfigurationState> DebugSessionConfiguration = global::NationalInstruments.SourceModel.DynamicPropertySymbol.CreateBuilder<NationalInstruments.DCPower.SystemDesign.SystemModel.DebugSessionConfigurationState>("DebugSessionConfiguration", _xmlNamespace).WithDefaultValue(DebugSessionConfigurationState.Disabled).WithSerializer(global::NationalInstruments.SourceModel.Persistence.PropertySerializers.CreateEnumSerializer<global::NationalInstruments.DCPower.SystemDesign.SystemModel.DebugSessionConfigurationState>()).ToSymbol();
        /// <summary>
        /// The symbol for DebugSessionServerIsOutOfProcess
        /// </summary>
        public static readonly global::NationalInstruments.SourceModel.DynamicPropertySymbol<System.Boolean> DebugSessionServerIsOutOfProcess = global::NationalInstruments.SourceModel.DynamicPropertySymbol.CreateBuilder<System.Boolean>("DebugSessionServerIsOutOfProcess", _xmlNamespace).WithDefaultValue(false).WithSerializer(global::NationalInstruments.SourceModel.Persistence.PropertySerializers.BooleanSerializer).ToSymbol();
    }
}
