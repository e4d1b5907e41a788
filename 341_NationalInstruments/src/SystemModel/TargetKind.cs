using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Defines the essential information for a <see cref="IProcess"/> of kind <see cref="TargetKind"/> that represents a target.
    /// </summary>
    [ExportKind(typeof(TargetKind), IsAbstract = true)]
    public class TargetKind : TargetBaseKind
    {
        /// <summary>
        /// Defines the qualified name of the <see cref="TargetKind"/>.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.Target", SystemModelNamespaceSchema.XmlNamespace);
    }
}
