/*
 * Registers the process kind for reconfigurable MXI banks under the MXI system model namespace,
 * named Mxi.ReconfigurableBank.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Mxi.SystemModel
{
    [ExportKind(typeof(ReconfigurableMxiBankKind))]
    public class ReconfigurableMxiBankKind : ProcessKind
    {
        /// <summary>
        /// The name of this bank
        /// </summary>
        public static readonly KindName Name = KindName.Get("Mxi.ReconfigurableBank", MxiSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
