/*
 * Declares the MATLAB interface software kind, whose name combines the local name
 * Process.MatlabInterface with the system model namespace.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Matlab.SystemModel
{
    [ExportKind(typeof(MatlabKind))]
    internal class MatlabKind : NationalInstruments.SystemModel.SoftwareKind
    {
        public const string LocalName = "Process.MatlabInterface";
        public static readonly KindName Name = KindName.Get(LocalName, MatlabSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
