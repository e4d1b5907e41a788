/*
 * Declares the symbols that hardware distribution uses to read or set values on system model
 * content, exported under the hardware distribution namespace. One is a string dynamic property;
 * the other three are boolean enlisted attached properties, each with its own default.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Defines and exports the DynamicPropertySymbols used for retrieving or setting a 
    /// status from an <see cref="ISystemModelContent"/>.
    /// </summary>
    [ExportSymbols("http://www.vendor.example/SystemDesigner/HardwareDistribution")]
    public class HardwareDistributionSymbols : SymbolsExport
    {
        /// <summary>
        /// This must stay above the other fields, because static initializers run in textual order
        /// and the symbols below qualify their names with it.
        /// </summary>
        private static readonly XNamespace XmlNamespace = HardwareDistributionNamespaceSchema.XmlNamespace;
        internal static readonly DynamicPropertySymbol<string> PathToBuildTarget = DynamicPropertySymbol.CreateBuilder<string>("Distribution.PathToBuildTarget", XmlNamespace).WithSerializer(PropertySerializers.StringSerializer).ToSymbol();

        public static readonly DynamicProperties.PropertySymbol ClearAllConfiguration = Element.ExposeEnlistedAttachedProperty(
            XmlNamespace + "HardwareDistribution.ClearAllConfiguration", PropertySerializers.BooleanSerializer, false, typeof(bool));
        /// <summary>
        /// This defaults to true, so user interaction stays allowed unless it is set; the other two
        /// booleans default to false.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol AllowUserInteraction = Element.ExposeEnlistedAttachedProperty(
            XmlNamespace + "HardwareDistribution.AllowUserInteraction", PropertySerializers.BooleanSerializer, true, typeof(bool));

        public static readonly DynamicProperties.PropertySymbol CloseOnSuccess = Element.ExposeEnlistedAttachedProperty(
            XmlNamespace + "HardwareDistribution.CloseOnSuccess", PropertySerializers.BooleanSerializer, false, typeof(bool));
    }
}
