using System.ComponentModel.Composition;
using System.IO;
using NationalInstruments.PropertyEditing.Design;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Defines property editor assignments for the Controls assembly.
    /// </summary>
    [Export(typeof(IAttributeTableBuilder))]
    public class ControlsPropertyEditorMetadata : XmlAttributeTableBuilder
    {
        // Editor assignments
        private const string ResourceName = "NationalInstruments.Controls.LabVIEW.Design.Resources.ControlsPropertyEditorMetadataSL.xml";

        /// <summary>
        /// Opens the manifest resource stream.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public override Stream OpenResourceStream()
        {
            // The name must match the embedded XML's manifest resource name exactly;
            // GetManifestResourceStream returns null when no resource of that name exists in the
            // assembly.
            return this.GetType().Assembly.GetManifestResourceStream(ResourceName);
        }
    }
}
