using NationalInstruments.SourceModel;

namespace NationalInstruments.ProjectExplorer
{
    // Written new: the XML namespace the project explorer's elements are stored in (206's cache: ProjectInformation and
    // ProjectInformationIcon in http://www.ni.com/PlatformFramework), under the two names its callers give it.

    /// <summary>The project explorer's storage settings.</summary>
    internal static class Configuration
    {
        /// <summary>The XML namespace of the explorer's elements.</summary>
        public const string Namespace = PlatformFrameworkContract.NamespaceName;
    }

    /// <summary>The core's settings, as the explorer's elements name them.</summary>
    internal static class NICore
    {
        /// <summary>The core's storage settings.</summary>
        internal static class Configuration
        {
            /// <summary>The XML namespace of the platform's elements.</summary>
            public const string Namespace = PlatformFrameworkContract.NamespaceName;
        }
    }
}
