namespace NationalInstruments.LabVIEW.VI.Designer
{
    using System.ComponentModel.Composition;
    using NationalInstruments.PropertyEditing.Design;

    /// <summary>
    /// Exported through MEF so the property editor picks up this attribute table without a direct
    /// reference.
    /// </summary>
    [Export(typeof(IAttributeTableBuilder))]
    public class SystemPropertyEditorMetadata : XmlAttributeTableBuilder
    {
        /// <summary>
        /// Defines the path to the attribute xml resource.
        /// </summary>
        private const string ResourceName = "NationalInstruments.LabVIEW.VI.Designer.Resources.SystemPropertyMetadataSL.xml";

        /// <summary>
        /// Opens a stream for the attribute xml resource.
        /// </summary>
        public override System.IO.Stream OpenResourceStream()
        {
            // The name must match the embedded resource exactly; a wrong name yields null rather
            // than throwing.
            return this.GetType().Assembly.GetManifestResourceStream(ResourceName);
        }
    }
}
