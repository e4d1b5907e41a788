/*
 * Keeps FPGA-specific document types from being created or edited under host targets, desktop
 * platforms and dev systems in the system model namespace. The shared builder registers a separate
 * HostCreateItemInScopeRulesService instance for each of those three kinds. Each instance decides
 * only from the local name of the model definition type, and creation rules simply mirror the edit
 * rules.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.RFComms.Core.Services
{
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Desktop/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class RFCommsEnvoyServiceBuilderForSystemDiagramNamespace : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            ((IKindServiceBuilderHelper)helper).RegisterService<ICreateItemsInScopeRules, global::NationalInstruments.Desktop.SystemModel.HostTargetKind>(
                new HostCreateItemInScopeRulesService());

            ((IKindServiceBuilderHelper)helper).RegisterService<ICreateItemsInScopeRules, global::NationalInstruments.Desktop.SystemModel.DesktopPlatformKind>(
                new HostCreateItemInScopeRulesService());

            ((IKindServiceBuilderHelper)helper).RegisterService<ICreateItemsInScopeRules, global::NationalInstruments.Desktop.SystemModel.DevSystemKind>(
                new HostCreateItemInScopeRulesService());
        }
    }

    /// <summary>
    /// Adding an existing item to a scope is never blocked; only creating and editing the listed
    /// types are.
    /// </summary>
    internal class HostCreateItemInScopeRulesService : ICreateItemsInScopeRules
    {
        // The types that may not be edited in the host may not be created there either (their New entry is hidden).
        public bool DisallowCreateDocumentType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType) =>
            DisallowEditDocumentType(modelDefinitionType, overridingModelDefinitionType);

        public bool DisallowAddItemToScope(QualifiedName name, NationalInstruments.Linking.IQualifiedScope originalScope, BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType) => false;

        public bool DisallowEditDocumentType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            // An overriding type, when not empty, replaces the original; for example, an override
            // of ProtectedClockDrivenLogic blocks editing even if the original type is not listed.
            modelDefinitionType = overridingModelDefinitionType.IsEmpty() ? modelDefinitionType : overridingModelDefinitionType;
            // Matching uses LocalName alone with a case-sensitive string switch, so an exact name
            // match is required.
            switch (modelDefinitionType.LocalName)
            {
                case "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.ClockDrivenLogic":
                case "ProtectedClockDrivenLogic":
                case "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.IPIntegrationModelDefinition":
                case "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.FpgaBitfileModelDefinition":
                    // Hide new menu option for unsupported document types in the host.
                    return true;
            }
            // Any other type may be edited and created in these kinds.
            return false;
        }
    }
}
