using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using System.Resources;

namespace NationalInstruments.TextCode.Resources
{
    /// <summary>
    /// Localizes TextCode strings that are not affected by multi-byte character languages
    /// </summary>
    [Export(typeof(IAssemblyResources))]
    [ExportMetadata("AssemblyName", "NationalInstruments.TextCode.Editor")]
    [ExportMetadata("ProvidedResourcesPrefix", "")]
    public class TextCodeNodeResource : IAssemblyResources
    {
        /// <summary>
        /// Gets the <see cref="ResourceManager"/> for the context help resources.
        /// </summary>
        /// <returns>Instance of <see cref="ResourceManager"/> </returns>
        public ResourceManager GetResources()
        {
            return _contextHelpResourceManager;
        }

        /// <summary>
        /// Created once, when the type is initialized, under the same base name that
        /// ContextHelp_Resource uses, so every GetResources call returns this single shared
        /// instance.
        /// </summary>
        static readonly ResourceManager _contextHelpResourceManager = new ResourceManager("NationalInstruments.TextCode.Resources.ContextHelp.Resource", typeof(TextCodeNodeResource).Assembly);
    }
}
