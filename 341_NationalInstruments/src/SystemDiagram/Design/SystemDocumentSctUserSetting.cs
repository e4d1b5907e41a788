/*
 * Stores, per project, the SCT filter option last chosen for a given system diagram definition.
 * Each setting pairs the definition's content id with the option's name. Both are exposed as
 * static property symbols with serializers, and Create is the parser factory for the element.
 * SaveSelectedFilterOption finds or creates the matching setting and writes both values inside a
 * save transaction. GetSavedFilterOption reads the name back and resolves it against the data
 * source, and default projects neither save nor return anything.
 */
namespace NationalInstruments.SystemDiagram.Design
{
   using System.Linq;
   using System.Xml.Linq;
   using NationalInstruments.Core;
   using NationalInstruments.DynamicProperties;
   using NationalInstruments.SourceModel;
   using NationalInstruments.SourceModel.Envoys;
   using NationalInstruments.SourceModel.Persistence;
   using NationalInstruments.SystemDiagram.SourceModel;

    /// <summary>
    /// Save adds a setting only when none matches the definition id, so each definition is expected
    /// to have at most one setting per project.
    /// </summary>
    internal sealed class SystemDocumentSctUserSetting : UserSetting
    {
        public const string ElementName = "SystemDocumentSctUserSetting";

        /// <summary>
        /// Registered for the element name and namespace so the settings parser can build an
        /// instance, which Initialize then fills from the create info.
        /// </summary>
        [XmlParserFactoryMethodAttribute(ElementName, "http://www.ni.com/SystemDesigner/SystemDiagram")]
        public static SystemDocumentSctUserSetting Create(IElementCreateInfo elementCreateInfo)
        {
           var element = new SystemDocumentSctUserSetting();
           element.Initialize(elementCreateInfo);
           return element;
        }

        /// <summary>
        /// Exposes System Diagram content identifier.
        /// </summary>
        public static readonly PropertySymbol SystemDiagramDefinitionIdPropertySymbol =
            ExposeStaticProperty<SystemDocumentSctUserSetting>(
                "SystemDiagramDefinitionId",
                obj => obj.SystemDiagramDefinitionId,
                (obj, value) => { obj.SystemDiagramDefinitionId = (ContentId)value; },
                PropertySerializers.IdentifierSerializer,
                ContentId.EmptyId);

        /// <summary>
        /// Defaults to an empty string, which GetSavedFilterOption treats as nothing saved.
        /// </summary>
        public static readonly PropertySymbol SelectedFilterOptionPropertySymbol =
            ExposeStaticProperty<SystemDocumentSctUserSetting>(
                "SelectedFilterOption",
                obj => obj.SelectedFilterOption,
                (obj, value) => { obj.SelectedFilterOption = (string)value; },
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// System Diagram content id.
        /// </summary>
        public ContentId SystemDiagramDefinitionId { get; set; }

      /// <summary>
      /// Selected filter option.
      /// </summary>
      public string SelectedFilterOption { get; set; }

      /// <inheritdoc />
      public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/SystemDesigner/SystemDiagram");

        public static void SaveSelectedFilterOption(SystemDocumentSctTableViewModel tableViewModel, SystemDocumentSctFilterOption filterOption)
        {
            // A null result means a default project, in which case nothing is saved.
            Project project = GetNonDefaultProject(tableViewModel);
            if (project == null)
            {
                return;
            }

            var userSetting = GetSetting(project, tableViewModel);
            if (userSetting == null)
            {
                // The new setting is attached to the project and registered before the transaction
                // writes its values.
                userSetting = new SystemDocumentSctUserSetting { Element = project };
                project.SetUserSetting(userSetting);
            }

            // The option's Name (not its display name) and the definition id that GetSetting
            // matches on are written together in one save transaction.
            userSetting.TransactionManager.Transact("Save SelectedFilterOption", TransactionPurpose.Save, () =>
            {
                userSetting.SelectedFilterOption = filterOption.Name;
                userSetting.SystemDiagramDefinitionId = GetSystemDiagramDefinitionId(tableViewModel);
            });
        }

        public static SystemDocumentSctFilterOption GetSavedFilterOption(SystemDocumentSctTableViewModel tableViewModel)
        {
          // Any missing link (a default project, no settings manager, no matching setting) yields
          // null here, so the caller gets null and can fall back to another option.
          var result = GetSetting(GetNonDefaultProject(tableViewModel), tableViewModel)?.SelectedFilterOption;
          if (string.IsNullOrEmpty(result))
            {
                return null;
            }

            return SystemDocumentSctFilterOption.GetFilterOptionByName(tableViewModel.SystemDocumentSctDataSource, result);
        }

        /// <summary>
        /// Returns null for a default project so that project-level settings are neither saved nor
        /// read for it.
        /// </summary>
        private static Project GetNonDefaultProject(SystemDocumentSctTableViewModel tableViewModel) => tableViewModel.SystemDocumentSctDataSource.SystemDiagramDefinition.ReferencingEnvoy.Project.IsDefault ? null : tableViewModel.SystemDocumentSctDataSource.SystemDiagramDefinition.ReferencingEnvoy.Project;

        private static ContentId GetSystemDiagramDefinitionId(SystemDocumentSctTableViewModel tableViewModel) => tableViewModel.SystemDocumentSctDataSource.SystemDiagramDefinition.Identifier;

        private static SystemDocumentSctUserSetting GetSetting(Project project, SystemDocumentSctTableViewModel tableViewModel)
        {
            IUserSettingsManager settingsManager = project?.GetUserSettingsManager();
            if (settingsManager == null)
            {
                return null;
            }

            ContentId definitionId = GetSystemDiagramDefinitionId(tableViewModel);
            // The setting is matched by definition id; the first match is returned, or null when
            // none exists.
            return settingsManager.GetUserSettings(ElementName).OfType<SystemDocumentSctUserSetting>().FirstOrDefault(s => s.SystemDiagramDefinitionId == definitionId);
        }

        private static void ClearSetting(Project project, SystemDocumentSctUserSetting setting)
        {
            var mgr = project.GetUserSettingsManager();
            // The setting is removed inside a save transaction on the settings manager, committed
            // once the removal is done.
            using (var transaction = mgr.TransactionManager.BeginTransaction("Clearing SystemDocumentSctUserSetting", TransactionPurpose.Save))
            {
                mgr.ClearUserSetting(setting);
                transaction.Commit();
            }
        }
    }
}
