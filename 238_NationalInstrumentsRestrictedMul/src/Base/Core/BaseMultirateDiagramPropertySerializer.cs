/*
 * Tells the persistence layer that the base property serializer can parse the DspDiagram XML
 * namespace from schema version zero onward. It does this by yielding a single compatibility entry
 * for that namespace.
 */
using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.MultirateDiagram.Base.Core
{
    /// <summary>
    /// MultirateDiagram Module XmlSerializer
    /// </summary>
    internal class BaseMultirateDiagramPropertySerializer : BasePropertySerializer
    {
        /// <inheritdoc />
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                yield return new ParsableNamespaceVersionCompatibility(DspDiagramNamespaceSchema.Namespace, NamespaceSchema.VersionZero);
            }
        }
    }
}
