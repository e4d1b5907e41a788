using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Matlab.SystemModel
{
    /// <summary>
    /// Kind corresponding to the Matlab Process name
    /// </summary>
    [ExportKind(typeof(MatlabKind))]
    internal class MatlabKind : SoftwareKind
    {
        /// <summary>
        /// Matlab Kind LocalName
        /// </summary>
        public const string LocalName = "Process.MatlabInterface";

        /// <summary>
        /// The Kind Name
        /// </summary>
        public static readonly KindName Name = KindName.Get(LocalName, MatlabSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
