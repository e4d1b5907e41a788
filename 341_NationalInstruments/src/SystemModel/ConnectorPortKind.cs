using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Defines the essential information about a ConnectorPort.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(ConnectorPortKind))]
    public class ConnectorPortKind : PortKind
    {
        #region Fields

        /// <summary>
        /// Defines the qualified name of the <see cref="ConnectorPortKind"/>.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Port.ConnectorPortPoint", SystemModelNamespaceSchema.XmlNamespace);
        #endregion Fields

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectorPortKind"/> class.
        /// </summary>
        public ConnectorPortKind()
        {
        }
        #endregion
    }
}
