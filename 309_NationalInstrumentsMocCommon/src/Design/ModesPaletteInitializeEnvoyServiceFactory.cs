/*
 * Supplies the envoy initialization service for the modes palette model definition type.
 * InitializeItem ignores all its arguments and returns the palette definition keyword, and
 * FinalizeInitialization does nothing.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;

namespace NationalInstruments.MocCommon.Design
{
    [ExportEnvoyServiceFactory(typeof(IInitializeEnvoy))]
    [BindsToModelDefinitionType("ModesPaletteDocumentType", "http://www.ni.com/MocCommon")]
    public class ModesPaletteInitializeEnvoyServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new ModesPaletteInitializeEnvoyService();
        }

        private sealed class ModesPaletteInitializeEnvoyService : EnvoyService, IInitializeEnvoy
        {
            /// <inheritdoc />
            public BindingKeyword InitializeItem(
                Envoy envoy,
                IList<BindingKeyword> addKeywords,
                IList<BindingKeyword> removeKeywords,
                bool newDefinition)
            {
                // The same keyword comes back whether or not the definition is new, and the add
                // and remove keyword lists are left unchanged.
                return (BindingKeyword)"NationalInstruments.SourceModel.PaletteDefinition";
            }

            /// <inheritdoc />
            public void FinalizeInitialization(Envoy envoy, bool newDefinition)
            {
            }
        }
    }
}
