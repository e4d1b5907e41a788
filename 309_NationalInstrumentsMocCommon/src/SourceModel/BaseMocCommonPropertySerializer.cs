/*
 * Declares an internal base for MocCommon property serializers whose only addition is reporting
 * that it can parse the MocCommon namespace from VersionZero on.
 */
using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Base class for serializer for MocCommon property
    /// </summary>
    internal class BaseMocCommonPropertySerializer : NationalInstruments.SourceModel.Persistence.BasePropertySerializer
    {
        /// <inheritdoc />
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            // The getter is an iterator that yields one entry, and each enumeration builds a new
            // compatibility object.
            get
            {
                yield return new ParsableNamespaceVersionCompatibility(
                    MocCommonNamespaceSchema.ParsableNamespaceName, NamespaceSchema.VersionZero);
            }
        }
    }
}
