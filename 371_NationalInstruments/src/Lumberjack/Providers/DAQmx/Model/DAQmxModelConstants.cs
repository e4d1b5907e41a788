using NationalInstruments.Lumberjack.Providers.DAQmx.Mutations;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    // The models' XML namespace, which the files name under several class and member names; each name
    // points at the one value the mutations write.
    internal static class DAQmxModelConstants
    {
        public const string XmlNamespace = ScalePropertyModelMutation.DAQNamespace;
    }

    internal static class Constants
    {
        public const string XmlNamespace = DAQmxModelConstants.XmlNamespace;
        public const string NamespaceURI = DAQmxModelConstants.XmlNamespace;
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
}
