using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Provides base functionality for property serializers which serialize properties declared in the PanelCommon namespace.
    /// </summary>
    internal class BasePanelCommonPropertySerializer : BasePropertySerializer
    {
        /// <inheritdoc/>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // Only version zero of this namespace is listed, so derived serializers parse
                // PanelCommon properties under that namespace and version alone.
                yield return new ParsableNamespaceVersionCompatibility(
                    "http://www.vendor.example/PanelCommon",
                    NamespaceSchema.VersionZero);
            }
        }
    }
}
