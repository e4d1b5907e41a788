/*
 * Registers the process services for DataComms tags when the process service builder for the
 * DataComms namespace runs. Registrations are keyed by kind: some go on TagBaseKind and others on
 * TagOwnerKind or TagProxyKind. Build registers symbol-contract validation first and then calls
 * helpers for name control, command content, merge scripts, common services and signatures. The
 * feature toggle for static tag proxies decides which kind receives the hardware group service.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DataComms.SystemModel;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram;
using NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design;
using NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.DocumentModel;
using NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Palette;
using NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.DataComms.SystemDesigner.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.DataComms.SystemModel
{
    /// <summary>
    /// Register services for the DataComms tag and tag proxy.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder(DataCommsSystemModelNamespaceSchema.ParsableNamespaceName)]
    internal class DataCommsServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// This method builds the services.
        /// </summary>
        /// <param name="helper">Service builder helper.</param> 
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // These are the symbols common to tags, including the DataType, HasTimestamps and
            // HasDeterministicAccess values that CreateTypeHelper reads to build the tag type.
            helper.RegisterService<ValidationService,TagBaseKind>(
                new SymbolContractValidationService(
                    Symbols.AliasName,
                    Symbols.DataType,
                    DataCommsResourceSymbols.HasTimestamps,
                    DataCommsResourceSymbols.HasDeterministicAccess,
                    DataCommsResourceSymbols.TagInitialValuesSource,
                    DataCommsResourceSymbols.TagInitialValuesSourceId));

            // Owners additionally declare IsExported, which TagOwnerDfirBuilder reads to decide on
            // exporting.
            helper.RegisterService<ValidationService, TagOwnerKind>(
                new SymbolContractValidationService(
                    DataCommsResourceSymbols.IsExported));

            // Proxies declare their own connection symbols, among them SupportsRemoteWrite, which
            // decides both the proxy's access and whether its type includes write access.
            helper.RegisterService<ValidationService, TagProxyKind>(
                new SymbolContractValidationService(
                    DataCommsResourceSymbols.PluginName,
                    DataCommsResourceSymbols.Scope,
                    DataCommsResourceSymbols.SupportsRemoteWrite,
                    DataCommsResourceSymbols.Url));

            // The helpers below only add registrations and do not depend on one another's results.
            RegisterNameControlServices(helper);
            RegisterCommandContentServices(helper);
            RegisterMergeScriptServices(helper);
            RegisterCommonServices(helper);
            RegisterSignatureServices(helper);
        }

        /// <summary>
        /// This method registers the name control service for the required kinds.
        /// </summary>
        /// <param name="helper">Service builder helper.</param> 
        private void RegisterNameControlServices(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterEnvoyService<IDataCommsContentNameControlService, TagOwnerKind, DataCommsContentNameControlBoundProcessServiceTag>();
            helper.RegisterEnvoyService<IDataCommsContentNameControlService, TagProxyKind, DataCommsContentNameControlBoundProcessServiceTagProxy>();
        }

        /// <summary>
        /// This method registers the command content services required.
        /// </summary>
        /// <param name="helper">Service builder helper.</param>
        private void RegisterCommandContentServices(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<CommandContentService, TagOwnerKind>(new TagOwnerCommandContentService());
            helper.RegisterService<CommandContentService, TagProxyKind>(new TagProxyCommandContentService());
        }

        /// <summary>
        /// This method registers the required merge script services.
        /// </summary>
        /// <param name="helper">Service builder helper.</param>
        private void RegisterMergeScriptServices(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterEnvoyService<IProvideMergeScriptData, TagOwnerKind, TagOwnerProvideMergeScriptDataService>();
            helper.RegisterEnvoyService<IProvideMergeScriptData, TagProxyKind, TagProxyProvideMergeScriptDataService>();
        }

        private void RegisterCommonServices(IProcessServiceBuilderHelper helper)
        {
            // One TagSymbolChangedService instance is registered under two contracts, so data-type
            // requests and property observation reach the same object.
            var tagSymbolChangedService = new TagSymbolChangedService();
            // The group description is built unconditionally because both branches of the feature
            // toggle below register it.
            var groupInfo = new SystemHardwareGroup(
                "Tag",
                LocalizedStrings.TagResourceGroup_DataComms,
                0.55,
                "/NationalInstruments.DataComms;component/SystemDesigner/SystemDiagram/Design/Images/TagsPaletteCategory_40x40.xml");
            helper.RegisterService<IDataTypeService, TagBaseKind>(tagSymbolChangedService);
            helper.RegisterService<ISystemModelPropertyObserver, TagBaseKind>(tagSymbolChangedService);

            helper.RegisterService<IEnvoyManagementService, TagBaseKind>(
                new ContentReferenceEnvoyManagementService(NameUniqueness.LocalToScope, false));

            // With static tag proxies enabled, the hardware group goes on TagBaseKind. Otherwise
            // it goes only on TagOwnerKind, so this code gives proxies no group entry.
            if (NationalInstruments.FeatureToggles.DataCommsFeatureToggles.IsStaticTagProxiesEnabled)
            {
                helper.RegisterService<ISystemHardwareGroupService, TagBaseKind>(new SystemHardwareGroupService(groupInfo));
            }
            else
            {
                helper.RegisterService<ISystemHardwareGroupService, TagOwnerKind>(new SystemHardwareGroupService(groupInfo));
            }

            helper.RegisterService<IProvideProcessBackedPaletteContent, TagBaseKind>(new TagResourceProvidePaletteContentService());
            helper.RegisterContextMenuItemsService<TagBaseKind>(new TagContextMenuItemsService());
            helper.RegisterService<IPropertyMapperService, TagBaseKind>(TagPropertyMapperService.CreateService());
            // The pattern matches only when no character is a slash, ampersand, quote, apostrophe,
            // angle bracket, pipe, tab, newline, backslash or colon, and \z anchors the match at
            // the true end of the string. For example, "a:b" fails on the colon, while an empty
            // name matches. The second string lists the printable forbidden characters and leaves
            // out tab and newline.
            helper.RegisterService<IValidateNameService, TagBaseKind>(new CheckForInvalidCharactersService(@"^[^/&'""<>|\t\n\\:]*\z", @"/&'""<>|\:"));
        }

        /// <summary>
        /// This method registers the signature services for the required kinds.
        /// </summary>
        /// <param name="helper">Service builder helper.</param> 
        private void RegisterSignatureServices(IProcessServiceBuilderHelper helper)
        {
            // Owners and proxies each get their own signature service, so each exposes the type
            // built by its own extension method.
            helper.RegisterSystemDiagramResourceSignatureService<TagOwnerKind>(new DataCommsTagResourceSignatureService());
            helper.RegisterSystemDiagramResourceSignatureService<TagProxyKind>(new DataCommsTagProxyResourceSignatureService());
        }
    }
}
