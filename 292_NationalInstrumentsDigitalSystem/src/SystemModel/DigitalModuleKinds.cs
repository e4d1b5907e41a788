/*
 * Declares two module kinds, a digital module and a 657x kind that derives from it, each with its
 * own static Name qualified by the plug-in's namespace schema.
 */
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Digital.SystemDesign.SystemModel
{
    [ExportKind(typeof(DigitalPxiModuleKind))]
    public class DigitalPxiModuleKind : PxiModuleKind
    {
        /// <summary>
        /// Uniquely identifies this Kind.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Digital.DigitalPxiModule", DigitalSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Catalog items and the required-software service use this derived kind, while command content
    /// is registered on its base.
    /// </summary>
    [ExportKind(typeof(DigitalPxiModule657xKind))]
    public class DigitalPxiModule657xKind : DigitalPxiModuleKind
    {
        /// <summary>
        /// Uniquely identifies this Kind.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Digital.DigitalPxiModule657x", DigitalSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
