using NationalInstruments.Core;
using NationalInstruments.Fpga.Compiler;
using NationalInstruments.Linking;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.MultirateDiagram.Services
{
    /// <summary>
    /// Runtime document service factory which creates createItemsInScopeRules envoy service that can
    /// disallow edit or revert functionality for DSP Diagram documents placed under non-FPGA scope.
    /// This service factory is registered with AnyTarget kwd since the condition is as follows
    /// 1. Edit/Revert is enabled in the context menu for DspD document only when the DspD document 
    /// is either under Desktoptarget scope or FPGA scope. Or else we will disallow edit/revert.
    /// 2. Specifically we are fetching the target scope of DspD document doc and checking if it is
    /// desktop target or FPGA simulation target or FPGA hardware target.
    /// 3. MyRIO lives under FPGA hardware target path and so is CR RIO.
    /// 4. We could have registered this service factory for each type of target seperately but it is
    /// easier to register the service factory with a special kwd which takes care of any kind of target.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ICreateItemsInScopeRules))]
    [BindsToKeyword("AnyTarget")]
    public class CreateItemsInScopeRulesServiceFactory : EnvoyServiceFactory
    {
        #region Public Methods

        /// <summary>
        /// Check if the scope of the DspD document is FPGA simulation or FPGA hardware or Desktop target.
        /// We need this check only in the case of DspD document since the page is common to FPGA host and target VI 
        /// as well meaning we don't want to disable the context menu for FPGA host vi except when scp is it's own target.
        /// </summary>
        /// <param name="envoy">The envoy instance.</param>
        /// <returns>True if the scope is either Desktop or FPGA target.</returns>
        public static bool IsValidTarget(Envoy envoy)
        {
            // A null scope passes through the cast. When there is no owning scope, the envoy's own
            // target is checked instead.
            IQualifiedScopeService service = (IQualifiedScopeService)envoy.GetOwningTrueTargetScope();
            var scopeEnvoy = service?.Envoy ?? envoy.TargetEnvoy;
            // Only desktop, FPGA simulation and FPGA hardware targets count as valid; any other
            // target disallows editing.
            return FpgaTargetInfoHelper.IsDesktopTarget(scopeEnvoy) || FpgaTargetInfoHelper.IsFpgaSimulationTarget(scopeEnvoy) || FpgaTargetInfoHelper.IsFpgaHardwareTarget(scopeEnvoy);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Creates the create items in scope rules service.
        /// </summary>
        /// <returns>Returns createsitemsinscoperules service instance.</returns>
        protected override EnvoyService CreateService()
        {
            // A new service is created per call. It blocks only DspDiagram documents, and an empty
            // overriding type falls back to the model definition type.
            return new CreateItemsInScopeRulesService();
        }

        #endregion

        #region Service Definition

        /// <summary>
        /// Runtime document service that disallows edit and revert functionality.
        /// </summary>
        private class CreateItemsInScopeRulesService : EnvoyService, ICreateItemsInScopeRules
        {
            #region Public Methods

            /// <summary>
            /// Disallow edit and revert functionality for document place not under FPGA scope.
            /// </summary>
            /// <param name="modelDefinitionType">The model definition type.</param>
            /// <param name="overridingModelDefinitionType">The overriding model definition type.</param>
            /// <returns>Returns true when a DSP Diagram document is not placed under a valid target scope.</returns>
            public bool DisallowEditDocumentType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
            {
                // Disable Edit or revert when DspDiagram envoy is not under FPGA scope.
                return ((overridingModelDefinitionType.IsEmpty() ? modelDefinitionType : overridingModelDefinitionType) == ( BindingKeyword ) DspDiagramModel.DspDiagramModelDefinition) && !IsValidTarget(this.AssociatedEnvoy);
            }


            /// <inheritdoc />
            public bool DisallowCreateDocumentType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
            {
                // Only editing (and reverting) is limited to FPGA scopes; creating is not.
                return false;
            }

            /// <inheritdoc />
            public bool DisallowAddItemToScope(QualifiedName name, IQualifiedScope originalScope, BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
            {
                // Only editing (and reverting) is limited to FPGA scopes; adding is not.
                return false;
            }

            #endregion
        }

        #endregion
    }
}
