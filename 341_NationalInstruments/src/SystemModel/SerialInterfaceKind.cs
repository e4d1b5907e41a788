using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Encapsulates information about an interface process that supports serial communication.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(SerialInterfaceKind))]
    public class SerialInterfaceKind : ProcessKind
    {
        /// <summary>SerialInterfaceKind name.</summary>
        public new static readonly KindName Name = KindName.Get("Process.SerialInterface", CommonSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
