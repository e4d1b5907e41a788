using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using HtmlVISystemModelNamespaceSchema = NationalInstruments.HtmlVI.SystemModel.HtmlVISystemModelNamespaceSchema;

namespace NationalInstruments.HtmlVI.SystemModel
{
    /// <summary>
    /// Represents a single Html VI. This does not export a NVML Model and is meant to be used in conjunction with another vi or class.
    /// </summary>
    [ExportKind(typeof(HtmlVIKind))]
    public class HtmlVIKind : SoftwareKind
    {
        /// <summary>
        /// The kind's static name
        /// </summary>
        public static readonly KindName Name = KindName.Get(LocalName, HtmlVISystemModelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Joined with the HTML VI namespace to form Name. Changing it changes the KindName this
        /// kind is known by.
        /// </summary>
        private const string LocalName = "Process.HTMLVi";
    }
}
