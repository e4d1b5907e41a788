using System.ComponentModel.Composition;
using System.Resources;
using NationalInstruments.Core;

namespace NationalInstruments.TextCode.Resources
{
	/// <summary>
	/// Specific implementation of IAssemblyResources for localized resources in this assembly.
	/// </summary>
	[Export(typeof(IAssemblyResources))]
	[ExportMetadata("AssemblyName", "NationalInstruments.TextCode.Editor")]
	[ExportMetadata("ProvidedResourcesPrefix", "")]
	public class TextCodeNodeResource : IAssemblyResources
	{
		/// <summary>
		/// One static instance is shared by every export of this class, so all callers get the same
		/// context-help manager.
		/// </summary>
		private static readonly ResourceManager _contextHelpResourceManager =
			new ResourceManager("NationalInstruments.TextCode.Resources.ContextHelp.Resource", typeof(TextCodeNodeResource).Assembly);

		/// <summary>Returns the context help ResourceManager of this assembly.</summary>
		/// <returns>The context help ResourceManager.</returns>
		public ResourceManager GetResources()
		{
			// Returns the context-help resources, not the interface strings in LocalizedStrings.
			return _contextHelpResourceManager;
		}
	}
}
