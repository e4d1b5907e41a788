/*
 * Declares the ShowChassisNumber boolean symbol under the common system model XML namespace, with
 * a default of true and the boolean serializer.
 */
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Common System Diagram symbols.
    /// </summary>
    [ExportSymbols("http://www.ni.com/SystemDesigner/Common/SystemModel")]
    public sealed class CommonSystemDiagramSymbols : SymbolsExport
    {
        /// <summary>
        /// Static initializers run in textual order, so this field must stay above
        /// ShowChassisNumber; otherwise it would still be null when that symbol is built.
        /// </summary>
        private static readonly XNamespace XmlNamespace = CommonSystemModelNamespaceSchema.XmlNamespace;

        /// <summary>
        /// Symbol to check/uncheck the show chassis number option.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> ShowChassisNumber =
            DynamicPropertySymbol
                .CreateBuilder<bool>("Chassis.ShowChassisNumber", XmlNamespace)
                .WithDefaultValue(true)
                .WithSerializer(PropertySerializers.BooleanSerializer)
                .ToSymbol();
    }
}
