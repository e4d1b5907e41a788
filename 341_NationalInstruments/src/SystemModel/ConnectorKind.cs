using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Defines the essential information for a <see cref="IProcess"/> of kind <see cref="ConnectorKind"/> that represents a connector.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(ConnectorKind))]
    public class ConnectorKind : ProcessKind
    {
        #region Fields

        /// <summary>
        /// Defines the qualified name of the <see cref="ConnectorKind"/>.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.Connector", SystemModelNamespaceSchema.XmlNamespace);
        #endregion Fields

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectorKind"/> class.
        /// </summary>
        public ConnectorKind()
        {
        }
        #endregion
    }
}
