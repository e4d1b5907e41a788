/*
 * Registers the system-model services for this process, each bound to a kind type, when the
 * builder helper calls Build. Most registrations pass a freshly built service object, while
 * hardware, module-function and accessory kinds each get their own content service. The kind
 * instances for these come from the helper itself.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Shared creation policy means MEF creates a single builder instance per container, however
    /// many times it is imported.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel")]
    internal sealed class SystemDiagramServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterModuleContentServices<TargetKind>();

            helper.RegisterService<ISystemHardwareFacadeService, TargetKind>(new SystemHardwareModuleDesignContentService());
            // Connector ports get the shared null-object instance instead of a per-kind service
            // object.
            helper.RegisterService<ISystemHardwareContentService, ConnectorPortKind>(NullSystemHardwareContentService.Instance);
            helper.RegisterService<SystemHardwareGroupService, ConnectorKind>(
                new SystemHardwareGroupService(SystemHardwareConstants.CableConnectorHardwareGroup));
            helper.RegisterService<ISystemDocumentSctPathProviderService, TargetKind>(
                new TargetSctPathProviderService(TargetKind.Name));

            helper.RegisterService<ISystemDocumentSctContentService, HardwareKind>(HardwareSctContentService.Create(
                helper.GetKind<HardwareKind>()));
            helper.RegisterService<ISystemDocumentSctContentService, ModuleFunctionKind>(HardwareSctContentService.Create(
                helper.GetKind<ModuleFunctionKind>()));

            // Only the accessory content service receives this descriptor, so only its rows show
            // the alias name as a read-only column.
            var aliasNamePropertyDescriptor = new KeyValuePair<DynamicPropertySymbol, SystemDocumentSctColumnProperties>(Symbols.AliasName,
                new SystemDocumentSctColumnProperties { IsReadOnly = true });

            helper.RegisterService<ISystemDocumentSctContentService, AccessoryKind>(HardwareSctContentService.Create(
                helper.GetKind<AccessoryKind>(), aliasNamePropertyDescriptor.ToEnumerable()));

            helper.RegisterService<HardwareAliasService, HardwareKind>(new HostAliasService());

            // One provider object serves both software and target-base kinds, so they share
            // whatever lock state it tracks.
            var lockStatusProvider = new ComponentLockStatusProvider();
            helper.RegisterService<ILockStatusProvider, SoftwareKind>(lockStatusProvider);
            helper.RegisterService<ILockStatusProvider, TargetBaseKind>(lockStatusProvider);
        }
    }
}
