using System.Collections.Generic;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Persistence
{
    // Written new (no part declares it): this assembly's counterpart of the other assemblies' base property serializers
    // (318's BasePanelCommonPropertySerializer, 238's BaseMultirateDiagramPropertySerializer); 351's static control
    // reference serializer derives from it.

    /// <summary>
    /// The base of property serializers of properties declared in the platform framework's XML namespace.
    /// </summary>
    public class BasePlatformFrameworkPropertySerializer : BasePropertySerializer
    {
        /// <inheritdoc/>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                yield return new ParsableNamespaceVersionCompatibility(PlatformFrameworkNamespace.NamespaceName, NamespaceSchema.VersionZero);
            }
        }
    }
}
