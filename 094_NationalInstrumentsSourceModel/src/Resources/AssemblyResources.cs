using System.ComponentModel.Composition;
using System.Resources;
using NationalInstruments.SourceModel.ResourceManager;

namespace NationalInstruments.SourceModel.Resources
{
    /// <summary>
    /// Imported <see cref="DiagramResourceManager.AssemblyResources"/> that are provided by this assembly.
    /// </summary>
    [Export(typeof(IAssemblyResources))]
    [ExportMetadata("ProvidedResourcesPrefix", "")]
    [ExportMetadata("AssemblyName", "NationalInstruments.SourceModel")]
    public class AssemblyResources : IAssemblyResources
    {
        private static System.Resources.ResourceManager _contextHelpResourceManager;

        /// <summary>
        /// Initializes the <see cref="AssemblyResources"/> type.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static AssemblyResources()
        {
            // Built once per AppDomain and shared by every export instance. Its base name must
            // match the embedded resource name in this assembly.
            _contextHelpResourceManager = new System.Resources.ResourceManager("NationalInstruments.SourceModel.Resources.MessageResources", typeof (AssemblyResources).Assembly);
        }

        /// <summary>
        /// Gets the resources for the shell.
        /// </summary>
        /// <returns>The resources for the architecture.</returns>
        public System.Resources.ResourceManager GetResources()
        {
            return _contextHelpResourceManager;
        }
    }
}
