using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Base implementation of a property serializer for the VI.
	/// </summary>
	public class BaseVIPropertySerializer : BasePropertySerializer
    {
        /// <summary>
        /// Signifies which parsable namespaces and versions this property serializer supports
        /// </summary>
        /// <value>The supported namespace versions</value>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // Only version zero of the VI namespace is declared as parsable.
                yield return new ParsableNamespaceVersionCompatibility("http://www.ni.com/LabVIEW.VI", NamespaceSchema.VersionZero);
            }
        }
    }
}
