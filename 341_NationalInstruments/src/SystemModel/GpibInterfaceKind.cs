using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Encapsulates information about an interface process that supports GPIB communication.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(GpibInterfaceKind))]
    public class GpibInterfaceKind : ProcessKind
    {
        /// <summary>GpibInterfaceKind name.</summary>
        public new static readonly KindName Name = KindName.Get("Process.GpibInterface", CommonSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
