/*
 * Exports a factory that binds a project-based palette service to envoys of "DotNetInterface"
 * definitions under targets with the "NativeTarget" keyword, refusing any envoy that inherits a
 * "RealTime" or "Fpga" binding keyword. The attached service adds the interface's exposed assembly
 * to the shared DotNetTypeServiceProvider on attach and removes it on detach. When asked for
 * "Diagram" palette content, it returns one initialized document category named after the document
 * file, or an empty list for a null or invalid envoy.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.ExternalCode.DotNetInterface.SourceModel;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// DotNetInterfaceProject PaletteServiceFactory.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProjectBasedPaletteService)),
        ProvidedInterface(typeof(IProjectBasedPaletteService)),
        BindsToModelDefinitionType("DotNetInterface"),
        BindsIfOwningTargetHasKeyword("NativeTarget"),
        ImmediateBind]
    internal class DotNetInterfaceProjectBasedPaletteServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Keywords that disqualify an envoy; each inherited keyword is compared against these by
        /// BindingKeyword equality.
        /// </summary>
        private readonly List<BindingKeyword> _filteredBindingKeywords = new List<BindingKeyword>
        {
            new BindingKeyword("RealTime"),
            new BindingKeyword("Fpga")
        };

        /// <inheritdoc />
        protected override EnvoyService CreateService() =>
            Host.CreateInstance<DotNetInterfaceProjectBasedPaletteService>();

        /// <inheritdoc />
        protected override bool VerifyBinding(Envoy envoy)
        {
            // Doesn't work in real-time or FPGA targets.
            if (envoy.InheritedBindingKeywords.Any(ShouldFilterBindingKeyword))
            {
                // A single disqualifying keyword anywhere in the inherited set refuses the
                // binding; the base check runs only otherwise.
                return false;
            }

            return base.VerifyBinding(envoy);
        }

        private bool ShouldFilterBindingKeyword(BindingKeyword bindingKeyword)
        {
            return _filteredBindingKeywords.Contains(bindingKeyword);
        }

        private class DotNetInterfaceProjectBasedPaletteService : EnvoyService, IProjectBasedPaletteService
        {
            /// <inheritdoc />
            public async Task<IEnumerable<PaletteElement>> GetPaletteContentAsync(Envoy envoy, PaletteKey paletteKey)
            {
                var paletteElements = new List<PaletteElement>();
                // A null envoy or one in an invalid state yields an empty list, never null.
                if (envoy != null && envoy.IsValidState())
                {
                    // The id is generated from the envoy, while the display text is the file name
                    // without its extension, so "Lib.ext" shows "Lib"; the palette key's base name
                    // becomes the identifier passed down to the child categories.
                    var uniqueId = DotNetInterfacePaletteUtilities.GenerateUniqueIdForDotNetInterfaceDocumentCategory(envoy);
                    var dotNetInterfaceCategory = new DotNetInterfaceDocumentPaletteCategory(
                        LongPath.GetFileNameWithoutExtension(envoy.Name.Last),
                        uniqueId,
                        paletteKey.BaseName,
                        0.5,
                        envoy);

                    // The category is registered with its definition's scope and initialized
                    // before it is returned, so later model changes keep it current.
                    await dotNetInterfaceCategory.InitializeAsync();
                   
                    paletteElements.Add(dotNetInterfaceCategory);
                }

                return paletteElements;
            }

            /// <inheritdoc />
            public bool CanCreatePaletteContent(PaletteKey paletteKey)
            {
                // Only the "Diagram" palette gets content from this service.
                return paletteKey.BaseName == "Diagram";
            }
            
            /// <inheritdoc />
            protected override void OnAttached(Envoy associatedEnvoy)
            {
                // Registration happens before the base attach, and the matching removal in
                // OnDetach happens before the base detach, so each attach is paired with one
                // removal of the same envoy's assembly.
                Host.GetSharedExportedValue<DotNetTypeServiceProvider>().AddAssemblyExposedByDotNetInterfaceDefinition(associatedEnvoy);
                base.OnAttached(associatedEnvoy);
            }

            /// <inheritdoc />
            protected override void OnDetach(Envoy associatedEnvoy)
            {
                Host.GetSharedExportedValue<DotNetTypeServiceProvider>().RemoveAssemblyExposedByDotNetInterfaceDefinition(associatedEnvoy);
                base.OnDetach(associatedEnvoy);
            }
        }
    }
}
