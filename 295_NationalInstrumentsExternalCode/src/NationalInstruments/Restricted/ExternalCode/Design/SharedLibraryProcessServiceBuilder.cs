using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.ExternalCode.SystemModel;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.ExternalCode.Design {
	/// <summary>
	/// This class is an implementation of IProcessServiceBuilder which registers the context help service
	/// for the SharedLibraryKind process.
	/// </summary>
	[PartCreationPolicy (CreationPolicy.Shared)]
	[ProcessServiceBuilder ("http://www.ni.com/SystemDesigner/DllLibrary/SystemModel")]
	class SharedLibraryProcessServiceBuilder : IProcessServiceBuilder {
		/// <summary>
		/// Context help for the SharedLibraryKind process uses the shared help domain and always
		/// gives the topic key "SharedLibrary".
		/// </summary>
		public void Build (IProcessServiceBuilderHelper helper) {
			ContextHelpService.RegisterContextHelpService<SharedLibraryKind> (helper,
				new ContextHelpProcessService ((domain, content) =>
					ContextHelpHelper.DomainId, (content) => "SharedLibrary"));
		}
	}

	/// <summary>
	/// This class is an implementation of IProcessServiceBuilder which registers the palette content service
	/// for the SharedLibraryKind process.
	/// </summary>
	[PartCreationPolicy (CreationPolicy.Shared)]
	[PartMetadata ("ExportIdentifier", "{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}")]
	[ProcessServiceBuilder ("http://www.ni.com/SystemDesigner/DllLibrary/SystemModel")]
	class SharedLibrarySystemDiagramPaletteServiceBuilder : IProcessServiceBuilder {
		/// <summary>
		/// Every Build call registers a fresh palette content service for SharedLibraryKind.
		/// </summary>
		public void Build (IProcessServiceBuilderHelper helper) {
			helper.RegisterService<IProvideProcessBackedPaletteContent, SharedLibraryKind> (new SharedLibrarySystemDiagramProvidePaletteContentService ());
		}
	}
}
