using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Export attribute that specifies metadata for import purposes on an implementation of type <see cref="NationalInstruments.SystemModel.Hardware"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [StableApi]
    public sealed class WithConnectorMetadataAttribute : BaseExportMetadataAttribute
    {
        /// <summary>
        /// Construct a new WithConnectorMetadataAttribute to be attached to a type representing a
        /// SystemDesigner hardware connector.
        /// </summary>
        /// <param name="connectorPortKind">The kind of port associated with the connector.</param>
        public WithConnectorMetadataAttribute(Type connectorPortKind)
        {
            // This records the port kind type associated with the connector, and the attribute may
            // be applied more than once per class.
            this.AddConnectorMetadata(connectorPortKind);
        }
    }
}
