using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.RemoteNativeTarget.SystemModel
{
    /// <summary>
    /// This is the kind of RemoteNativeTargetInformation
    /// </summary>
    [ExportKind(typeof(RemoteNativeTargetKind), IsAbstract = true)]
    public class RemoteNativeTargetKind : RemoteTargetKind
    {
        /// <summary>
        /// The name kind of the remote native target "Process.RemoteNativeTarget".
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.RemoteNativeTarget", RemoteNativeTargetSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
