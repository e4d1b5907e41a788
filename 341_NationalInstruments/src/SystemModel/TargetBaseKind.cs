using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Defines the essential information for a <see cref="IProcess"/> of kind <see cref="TargetBaseKind"/> that represents various kinds of compute engines.
    /// </summary>
    [ExportKind(typeof(TargetBaseKind), IsAbstract = true)]
    public class TargetBaseKind : ProcessKind
    {
        /// <summary>
        /// Defines the qualified name of the <see cref="TargetBaseKind"/>.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.TargetBase", SystemModelNamespaceSchema.XmlNamespace);
    }
}
