using System.ComponentModel.Composition;
using System.IO;
using NationalInstruments.PropertyEditing.Design;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// Specifies the location where all common object property editing icons are located.
    /// </summary>
    [Export(typeof(IPropertyEditorIconLoader))]
    public class PropertyEditorIcons : IPropertyEditorIconLoader
    {
        /// <summary>
        /// This name must match the embedded resource's full manifest name. If it differs,
        /// GetManifestResourceStream returns null.
        /// </summary>
        private const string ResourceName = "NationalInstruments.Controls.LabVIEW.Design.Resources.PropertyEditorIcons.xml";

        /// <summary>
        /// Called by the PropertyEditing framework to get the appropriate property icons.
        /// </summary>
        /// <returns>The stream to the property editor icons</returns>
        public Stream GetPropertyEditorIconStream()
        {
            // The resource is looked up in the assembly that defines the runtime type. The caller
            // receives and owns the returned stream.
            return GetType().Assembly.GetManifestResourceStream(ResourceName);
        }
    }
}
