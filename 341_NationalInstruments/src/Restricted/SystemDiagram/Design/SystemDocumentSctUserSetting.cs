/*
 * Keeps a per-project user setting that remembers which filter option an SCT table last used.
 * Settings are told apart by the identifier of the system diagram definition they belong to.
 * Saving skips default projects, clears the setting when the option is null, and otherwise creates
 * the setting if needed and writes the option name and definition id in one configuration
 * transaction. Reading finds the setting for the table's definition and turns the saved name back
 * into a filter option through the table's data source. Both ElementName and the namespace tie the
 * XML element name to the Create factory, so saved settings are read back as this type.
 */
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
	internal class SystemDocumentSctUserSetting : UserSetting
    {	
        public SystemDocumentSctUserSetting()
        { }

        /// <summary>
        /// Used for two things: the XML element name, and the key passed to GetUserSettings when
        /// looking up settings.
        /// </summary>
        public const string ElementName = "SystemDocumentSctUserSetting";

        /// <summary>
        /// Gets a System Document Sct element based on the info in <paramref name="elementCreateInfo"/>
        /// </summary>
        /// <param name="elementCreateInfo">Defines the location of the setting element being created.</param>
        /// <returns>A new setting element.</returns>
        [XmlParserFactoryMethod(ElementName, SystemDiagramSourceModelConstants.SystemDiagramNamespace)]
#pragma warning disable 618 // Calling obsolete method: Will be removed soon as a part of MOC split
        public static SystemDocumentSctUserSetting Create(IElementCreateInfo elementCreateInfo)
#pragma warning restore 618 // Calling obsolete method
        {
            // The XML parser reaches this through the factory attribute above, and Init applies
            // the location from the create info.
            var systemDiagramDefinitionSetting = new SystemDocumentSctUserSetting();

            systemDiagramDefinitionSetting.Init(elementCreateInfo);

            return systemDiagramDefinitionSetting;
        }

        /// <summary>
        /// GetSetting matches on this value, so each system diagram definition has at most one
        /// setting that is ever read.
        /// </summary>
        public ContentId SystemDiagramDefinitionId { get; set; }

        public string SelectedFilterOption { get; set; }

        /// <summary>
        /// The property is persisted with the identifier serializer, and ContentId.EmptyId is its
        /// default.
        /// </summary>
        public static readonly PropertySymbol SystemDiagramDefinitionIdPropertySymbol =
            Element.ExposeStaticProperty<SystemDocumentSctUserSetting>("SystemDiagramDefinitionId",
                obj => obj.SystemDiagramDefinitionId,
                (obj, value) => obj.SystemDiagramDefinitionId = (ContentId)value,
                PropertySerializers.IdentifierSerializer, ContentId.EmptyId);

        /// <summary>
        /// The default is an empty string, which GetSavedFilterOption treats as having no saved
        /// option.
        /// </summary>
        public static readonly PropertySymbol SelectedFilterOptionPropertySymbol =
            Element.ExposeStaticProperty<SystemDocumentSctUserSetting>("SelectedFilterOption",
                obj => obj.SelectedFilterOption,
                (obj, value) => obj.SelectedFilterOption = (string)value,
                PropertySerializers.StringSerializer, string.Empty);

        /// <summary>
        /// Allows quickly saving just the <see cref="SelectedFilterOption"/> property on this element
        /// </summary>
        /// <param name="tableViewModel">The sct table view model.</param>
        /// <param name="filterOption">The new filter option to save.</param>
        public static void SaveSelectedFilterOption(SystemDocumentSctTableViewModel tableViewModel,
            SystemDocumentSctFilterOption filterOption)
        {

            // Nothing is saved for a default project.
            var project = GetNonDefaultProject(tableViewModel);
            if (project == null)
            {
                return;
            }
            var userSetting = GetSetting(project, tableViewModel);


            // A null option removes the stored setting rather than storing an empty name.
            if (filterOption.IsNull)
            {
                ClearSetting(project, userSetting);
                return;
            }

            // The first save for a definition creates the setting and attaches it to the project.
            if (userSetting == null)
            {
                userSetting = new SystemDocumentSctUserSetting { Element = project };
                project.SetUserSetting(userSetting);
            }

            // Both values are written in one transaction, so the name and its definition id are
            // stored together. The id is rewritten on every save.
            userSetting.TransactionManager.Transact(string.Format("Save {0}", nameof(SelectedFilterOption)), TransactionPurpose.Configuration,
                () =>
                {
                   userSetting.SelectedFilterOption  = filterOption.Name;
                   userSetting.SystemDiagramDefinitionId = GetSystemDiagramDefinitionId(tableViewModel);
                });
        }

        /// <summary>
        /// Retrieves the previously saved <see cref="SelectedFilterOption"/>.
        /// </summary>
        /// <param name="tableViewModel">The table view model whose settings to retrieve.</param>
        /// <returns>The saved filter option.</returns>
        public static SystemDocumentSctFilterOption GetSavedFilterOption(SystemDocumentSctTableViewModel tableViewModel)
        {
            // A default project gives a null project here, GetSetting returns null for a null
            // project, and the null-conditional access then yields null.
            var takenSavedOption = GetSetting(GetNonDefaultProject(tableViewModel), tableViewModel)?.SelectedFilterOption;
            // A null or empty saved name yields null. Any other name is resolved against the
            // table's current data source.
            return !string.IsNullOrEmpty(takenSavedOption) ? SystemDocumentSctFilterOption.GetFilterOptionByName(tableViewModel.SystemDocumentSctDataSource, takenSavedOption) : null;
        }

        private static Project GetNonDefaultProject(SystemDocumentSctTableViewModel tableViewModel)
        {
            var project = tableViewModel.SystemDocumentSctDataSource.SystemDiagramDefinition.ReferencingEnvoy.Project;

            // Returns null for a default project, which turns saving and reading into no-ops.
            return project.IsDefault ? null : project;
        }

        private static ContentId GetSystemDiagramDefinitionId(SystemDocumentSctTableViewModel tableViewModel)
        {
            return tableViewModel.SystemDocumentSctDataSource.SystemDiagramDefinition.Identifier;
        }

        private static SystemDocumentSctUserSetting GetSetting(Project project, SystemDocumentSctTableViewModel tableViewModel)
        {
            var userSettingsManager = project?.GetUserSettingsManager();
            if (userSettingsManager == null)
            {
                return null;
            }

            var takenSystemDiagramDefinitionId = GetSystemDiagramDefinitionId(tableViewModel);
            // The first setting whose definition id matches wins. If none matches, the result is
            // null.
            return userSettingsManager.GetUserSettings(ElementName)
                .OfType<SystemDocumentSctUserSetting>()
                .FirstOrDefault(s => s.SystemDiagramDefinitionId == takenSystemDiagramDefinitionId);
        }

        private static void ClearSetting(Project project, SystemDocumentSctUserSetting setting)
        {
            var manager = project.GetUserSettingsManager();
            // The clear runs in its own configuration transaction and is committed right away. If
            // ClearUserSetting throws, the using block disposes the transaction without reaching
            // Commit.
            using (var transaction = manager.TransactionManager.BeginTransaction(string.Format("Clearing {0}", ElementName), TransactionPurpose.Configuration))
            {
                manager.ClearUserSetting(setting);
                transaction.Commit();
            }
        }
		/// <summary>
		/// Uses the same name and namespace pair as the factory attribute, so written elements
		/// parse back through Create.
		/// </summary>
		public override System.Xml.Linq.XName XmlElementName { get => XName.Get(ElementName, SystemDiagramSourceModelConstants.SystemDiagramNamespace); }
	}
}
