using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Factory for the <see cref="ProtectAndLicenseComponentMemberService"/>.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProtectAndLicenseComponentMemberService))]
    [BindsToModelDefinitionType("ComponentDefinition")]
    [PartMetadata("ExportIdentifier", ExportIdentifierKey)]
    internal class ProtectAndLicenseComponentMemberServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// The Export Identifier Key
        /// </summary>
        internal const string ExportIdentifierKey = "5FE06F7E-7AC3-4BA3-BC6C-97B9AA798E21";

        /// <summary>
        /// Factory method that creates and initializes the <see cref="ProtectAndLicenseComponentMemberServiceFactory"/>.
        /// </summary>
        /// <returns>An <see cref="EnvoyService"/>.</returns>
        protected override EnvoyService CreateService()
        {
            // Each call produces a fresh service instance; the factory itself holds no state.
            return new ProtectAndLicenseComponentMemberService();
        }
        
        private class ProtectAndLicenseComponentMemberService : EnvoyService, IProtectAndLicenseComponentMemberService
        {
            /// <summary>
            /// Licenses a source file
            /// </summary>
            /// <param name = "lockedSourceFile">The locked source file.</param>
            public void LicenseSourceFile(ILockedSourceFile lockedSourceFile)
            {
                // The licence comes from the component definition tied to this service's envoy,
                // not from the source file itself.
                var licensingEnvoy = AssociatedEnvoy.GetAssociatedComponentDefinition().GetLicensingEnvoy();
                var functionDefinition = lockedSourceFile.Envoy.ReferenceDefinition as NationalInstruments.MocCommon.SourceModel.FunctionDefinition;
                // Files that are not function definitions, or components with no licensing envoy,
                // are left unlicensed without error.
                if (functionDefinition != null && licensingEnvoy != null)
                {
                    ApplyLicensingToSourceFile(functionDefinition, licensingEnvoy);
                }
            }

            /// <summary>
            /// Applies the licensing to source file.
            /// </summary>
            /// <param name="definition">The function definition.</param>
            /// <param name="licensingEnvoy">The licensing envoy.</param>
            private static void ApplyLicensingToSourceFile(NationalInstruments.MocCommon.SourceModel.FunctionDefinition definition, Envoy licensingEnvoy)
            {
                // The change is made inside a transaction so it goes through the definition's
                // transaction manager like other model edits.
                using (var transaction = definition.TransactionManager.BeginTransaction(
                        "Adding required license feature names and license version.", TransactionPurpose.Other))
                {
                    // Only the licensing envoy's name is stored on the definition as its licence
                    // identifier.
                    definition.LicenseIdentifier = licensingEnvoy.Name;

                    // Without this commit, the licence identifier assignment is not kept when the
                    // transaction is disposed.
                    transaction.Commit();
                }
            }

            /// <summary>
            /// Protects a source file
            /// </summary>
            /// <param name = "lockedSourceFile">The locked source file.</param>
            public void ProtectSourceFile(ILockedSourceFile lockedSourceFile)
            {
                // Files whose envoy offers no protected-file service are skipped silently instead
                // of being converted.
                if (CanDocumentBeProtected(lockedSourceFile.Envoy))
                {
                    lockedSourceFile.Envoy.ConvertToProtectedFile();
                }
            }

            /// <summary>
            /// Checks if the source file can be protected
            /// </summary>
            /// <param name = "envoy">The envoy.</param>
            /// <returns>True if document can be protected. False otherwise.</returns>
            private static bool CanDocumentBeProtected(Envoy envoy)
            {
                // Only the presence of at least one IProtectedFileService matters; which one is
                // returned is not used.
                return envoy.QueryService<IProtectedFileService>().FirstOrDefault() != null;
            }
        }
    }
}
