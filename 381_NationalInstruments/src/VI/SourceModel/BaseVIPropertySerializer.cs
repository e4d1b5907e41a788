/*
 * Tells the persistence layer that VI properties can be parsed from the LabVIEW VI XML namespace
 * at schema version zero, by overriding the base serializer's compatibility list.
 */
using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    public class BaseVIPropertySerializer : BasePropertySerializer
    {
        /// <summary>
        /// A new one-entry array is built on every read of this property.
        /// </summary>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
            => new[]
            {
                new ParsableNamespaceVersionCompatibility(
                    "http://www.ni.com/LabVIEW.VI", 
                    NamespaceSchema.VersionZero)
            };
    }
}
