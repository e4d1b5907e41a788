/*
 * Registers two services for DotNetInterfaceKind sources, a context help service and a palette
 * content service, through builders tied to the same namespace URI as the kind's name. The palette
 * service adds elements only when the "Diagram" palette is asked for: it builds one category from
 * the content's alias file name and its associated envoy, and initializes it before returning it.
 * Any other palette name gives an empty list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.ExternalCode.DotNetInterface.SourceModel;

namespace NationalInstruments.ExternalCode.SystemModel
{
	/// <summary>
	/// Creates an instance of the DotNetInterface ProcessService
	/// </summary>
	[PartCreationPolicy(CreationPolicy.Shared)]
	[ProcessServiceBuilder("http://www.ni.com/LabVIEW.NativeBackEndCompiler")]
	class DotNetInterfaceProcessServiceBuilder : IProcessServiceBuilder
	{
		/// <summary>
		/// Register services for DotNetInterfaceKind
		/// </summary>
		public void Build(IProcessServiceBuilderHelper helper)
		{
			// The help domain is always ContextHelpHelper.DomainId, and the topic is the fixed
			// string "DotNetInterface" whatever the content is.
			helper.RegisterContextHelpService<DotNetInterfaceKind>(new ContextHelpProcessService(
                (domain, content) => ContextHelpHelper.DomainId,
                (content) => "DotNetInterface"));
		}
	}

	/// <summary>
	/// Creates an instance of the DotNetInterfaceProvidePaletteContentService
	/// </summary>
	[PartCreationPolicy(CreationPolicy.Shared)]
	[PartMetadata("ExportIdentifier", "{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}")]
	[ProcessServiceBuilder("http://www.ni.com/LabVIEW.NativeBackEndCompiler")]
	class DotNetInterfacePaletteServiceBuilder : IProcessServiceBuilder
	{
		/// <summary>
		/// Register services for this kind
		/// </summary>
		public void Build(IProcessServiceBuilderHelper helper)
		{
			helper.RegisterService<IProvideProcessBackedPaletteContent, DotNetInterfaceKind>(new DotNetInterfaceProvidePaletteContentService());
		}
	}

	/// <summary>
	/// Implements IProvideProcessBackedPaletteContent for the DotNetInterfaceKind.
	/// </summary>
	class DotNetInterfaceProvidePaletteContentService : ProcessBackedPaletteAggregatingServiceBase
	{
		/// <inheritdoc/>
		protected override async Task<IEnumerable<PaletteElement>> DoGetPaletteElementsAsync(ISystemModelContent content, string paletteName, IFacadeBackedPaletteManager paletteManager)
		{
            var paletteElements = new List<PaletteElement>();
            // For any other palette name the method returns the empty list, never null.
            if (paletteName == "Diagram")
            {
                // The category label is the alias without its extension, so an alias
                // "MyInterface.xyz" gives "MyInterface". The category id is generated from the
                // associated envoy, which is looked up a second time for the last argument.
                var dotNetInterfaceCategory = new Design.DotNetInterfaceDocumentPaletteCategory(Core.IO.LongPath.GetFileNameWithoutExtension(content.AliasName), ExternalCode.DotNetInterface.SourceModel.DotNetInterfacePaletteUtilities.GenerateUniqueIdForDotNetInterfaceDocumentCategory(EnvoyManagementUtilities.GetAssociatedEnvoy(content)), paletteName, 0.5, EnvoyManagementUtilities.GetAssociatedEnvoy(content));
                // Initialization finishes before the category is added, so callers only get an
                // initialized category. ConfigureAwait(true) resumes on the captured context.
                await dotNetInterfaceCategory.InitializeAsync().ConfigureAwait(true);
                paletteElements.Add(dotNetInterfaceCategory);
            }

			return paletteElements;
		}
    }
}
