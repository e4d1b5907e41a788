/*
 * Gives one XML namespace string to the DAQmx model code under many class and member names, and
 * adds the channel-specification definition's type name and two input element names. The namespace
 * value is taken once from the mutation class into DAQmxModelConstants. Every other namespace
 * field here copies it from there, so all of them stay equal and a change at the source reaches
 * each.
 */
using System.Xml.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Mutations;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    // The models' XML namespace, which the files name under several class and member names; each name
    // points at the one value the mutations write.
    internal static class DAQmxModelConstants
    {
        /// <summary>
        /// A const may only be initialized from a constant expression, so DAQNamespace must itself
        /// be a compile-time constant string; its value is then folded into each const below at
        /// build time.
        /// </summary>
        public const string XmlNamespace = ScalePropertyModelMutation.DAQNamespace;
    }

    internal static class Constants
    {
        public const string XmlNamespace = DAQmxModelConstants.XmlNamespace;
        /// <summary>
        /// NamespaceURI holds the same string as XmlNamespace, not a separate URI value.
        /// </summary>
        public const string NamespaceURI = DAQmxModelConstants.XmlNamespace;

        // The type name of the host's channel-specification document definition (the services bind to its envoys).
        public const string ChannelSpecificationDefinitionTypeName = "NationalInstruments.Lumberjack.Core.ChannelSpecification.ChannelSpecificationDefinition";
    }

    internal static class DAQmxConstants
    {
        public const string XmlNamespace = DAQmxModelConstants.XmlNamespace;
        public const string NamespaceString = DAQmxModelConstants.XmlNamespace;
        public const string Xmlns = DAQmxModelConstants.XmlNamespace;
    }

    internal static class NamespaceNames
    {
        public const string DAQmx = DAQmxModelConstants.XmlNamespace;
    }

    internal static class ProcessingElementConstants
    {
        public const string DAQmxNamespaceName = DAQmxModelConstants.XmlNamespace;
    }

    internal static class NamespaceStrings
    {
        public const string DaqMxNamespace = DAQmxModelConstants.XmlNamespace;
    }

    internal static class NIConstants
    {
        public const string NIDAQmxNamespaceIdentifier = DAQmxModelConstants.XmlNamespace;
    }

    internal static class FlexLoggerNamespace
    {
        public const string NamespaceName = DAQmxModelConstants.XmlNamespace;
    }

    internal static class Namespaces
    {
        public const string ModelNamespace = DAQmxModelConstants.XmlNamespace;
    }

    internal static class ProviderSpecification
    {
        public const string XmlNamespace = DAQmxModelConstants.XmlNamespace;
    }

    internal static class ProviderConstants
    {
        public const string XmlNamespace = DAQmxModelConstants.XmlNamespace;
    }

    internal static class XmlConstants
    {
        public const string NS = DAQmxModelConstants.XmlNamespace;
    }

    internal static class DAQmxSourceModel
    {
        public const string SourceNamespace = DAQmxModelConstants.XmlNamespace;
    }

    internal static class XmlNamespace
    {
        public const string Main = DAQmxModelConstants.XmlNamespace;
    }

    internal static class XNamespaces
    {
        /// <summary>
        /// Unlike the other fields, this is a static readonly XNamespace, built at run time through
        /// the implicit string conversion when the class is first used; because XNamespace atomizes
        /// names, it equals any XNamespace made from the same string.
        /// </summary>
        public static readonly XNamespace MainNamespace = DAQmxModelConstants.XmlNamespace;
    }

    internal static class DaqConstants
    {
        public const string Namespace = DAQmxModelConstants.XmlNamespace;
    }

    internal static class DAQmxChannelModel
    {
        public const string ChannelModelNamespace = DAQmxModelConstants.XmlNamespace;
    }

    internal static class LumberjackDAQmxProvider
    {
        public const string TaskNamespace = DAQmxModelConstants.XmlNamespace;
    }

    // The input models' element names, as the file mutations name them.
    internal static class ModelElementNames
    {
        /// <summary>
        /// Both are local names only and hold no namespace part.
        /// </summary>
        public const string VoltageInput = "DAQmxVoltageInput";
        public const string ThermocoupleInput = "DAQmxThermocoupleInput";
    }
}
