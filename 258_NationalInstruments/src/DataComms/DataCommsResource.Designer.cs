using System.ComponentModel.Composition;
using NationalInstruments.Core;
using System.Resources;

namespace NationalInstruments.DataComms
{
	#pragma warning disable 419

    [Export(typeof(IAssemblyResources))]
    [ExportMetadata("AssemblyName", "NationalInstruments.DataComms")]
    [ExportMetadata("ProvidedResourcesPrefix", "")]
	public class DataCommsResource: IAssemblyResources
	{
        static readonly ResourceManager _contextHelpResourceManager = new ResourceManager
            (
                "NationalInstruments.Restricted.DataComms.Resources.ContextHelp.resources",
                typeof(DataCommsResource).Assembly
            );

		/// <inheritdoc/>
		public ResourceManager GetResources()
		{
	       return _contextHelpResourceManager;
		}
	}
}
