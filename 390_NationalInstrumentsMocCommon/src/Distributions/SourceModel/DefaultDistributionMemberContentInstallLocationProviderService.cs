using System.Xml.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
    /// <summary>
    /// Represents a service that provides a distribution member's default install location.
    /// </summary>
    public class DefaultDistributionMemberContentInstallLocationProviderService : IDefaultInstallLocationProviderService
    {
        /// <summary>
        /// One fixed relative path, set at construction, is returned for every member.
        /// </summary>
        private string _relativeLocation;

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultDistributionMemberContentInstallLocationProviderService"/> class.
        /// </summary>
        /// <param name="rootLocation">The <see cref="VelleviaRootLocation"/>.</param>
        /// <param name="relativeLocation">The relative location from the <paramref name="rootLocation"/>.</param>
        public DefaultDistributionMemberContentInstallLocationProviderService(VelleviaRootLocation rootLocation, string relativeLocation)
        {
            // The root is kept as given, with no check that any content type supports it.
            RootLocation = rootLocation;
            _relativeLocation = relativeLocation;
        }

        /// <inheritdoc />
        public VelleviaRootLocation RootLocation { get; }

        /// <inheritdoc />
        public string GetRelativeLocation(QualifiedName distributionMemberName)
        {
            // The member name is ignored, so every member served by this provider gets the same
            // relative location.
            return _relativeLocation;
        }

        /// <inheritdoc />
        public bool SupportsMemberContentType(XName contentTypeId)
        {
            // Every content type is accepted, so a lookup that filters providers by content type
            // always takes this one.
            return true;
        }
    }
}
